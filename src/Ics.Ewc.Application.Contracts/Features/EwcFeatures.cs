/*
 * Holds the feature names as constants, each prefixed by the group name; for example, EnableModule
 * is "Ics.Ewc.EnableModule". GetAll returns every public constant, so GroupName is included.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.Ewc.Features
{
    public class EwcFeatures
    {
        public const string GroupName = "Ics.Ewc";

        public const string EnableModule = GroupName+".EnableModule";

        public const string EnablePenWuSetting = GroupName + ".EnablePenWuSetting";

        public static string[] GetAll()
        {
            return ReflectionHelper.GetPublicConstantsRecursively(typeof(EwcFeatures));
        }
    }
}
