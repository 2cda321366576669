/*
 * Holds the permission names as constants built from GroupName and grouped in nested classes, one
 * per managed item; for example, EwcClient.Update is "Ewc.EwcClient.Update". GetAll also collects
 * public constants from the nested classes, so it returns GroupName "Ewc" and every nested Default
 * as well.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.Ewc.Permissions;

public class EwcPermissions
{
    public const string GroupName = "Ewc";
   

    public const string Default = GroupName + ".Default";

    public const string Home = GroupName + ".Home";

    public const string Record= GroupName + ".Record";

    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(EwcPermissions));
    }

    public class EwcClient
    {
        /// <summary>
        /// Each nested Default is qualified with EwcPermissions.GroupName, and the children append
        /// to that Default, so renaming it renames all of its children.
        /// </summary>
        public const string Default = EwcPermissions.GroupName + ".EwcClient";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }

    public class EwcClientAlert
    {
        public const string Default = EwcPermissions.GroupName + ".EwcClientAlert";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }

    public class EwcRecordAlert
    {
        public const string Default = EwcPermissions.GroupName + ".EwcRecordAlert";
        public const string Close = Default + ".Close";
        public const string ViewAlert = Default + ".ViewAlert";
    }
    public class PenWuSetting
    {
        public const string Default = EwcPermissions.GroupName + ".PenWuSetting";
    }
}
