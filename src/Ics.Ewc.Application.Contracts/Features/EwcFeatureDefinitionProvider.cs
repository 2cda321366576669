/*
 * Registers the module's feature toggles with ABP under one group: one switches the whole module
 * on and the other switches on the PenWu setting. Both default to off, are visible to clients and
 * are available to the host. Their display texts come from EwcResource through L.
 */
using Zalvotia.Ics.Ewc.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.Ewc.Features
{
    public class EwcFeatureDefinitionProvider : FeatureDefinitionProvider
    {
        public override void Define(IFeatureDefinitionContext context)
        {
            var group = context.AddGroup(EwcFeatures.GroupName, L("Ewc"));

            group.AddFeature(
                EwcFeatures.EnableModule,
                defaultValue: false.ToString(),
                displayName: L("Feature:EnableModule"),
                description: L("Feature:EnableModuleDescription"),
                valueType: new ToggleStringValueType(),
                isVisibleToClients: true,
                isAvailableToHost: true
            );

            group.AddFeature(
                EwcFeatures.EnablePenWuSetting,
                defaultValue: false.ToString(),
                displayName: L("Feature:EnablePenWuSetting"),
                description: L("Feature:EnablePenWuSettingDescription"),
                valueType: new ToggleStringValueType(),
                isVisibleToClients: true,
                isAvailableToHost: true
            );

        }

        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<EwcResource>(name);
        }
    }
}
