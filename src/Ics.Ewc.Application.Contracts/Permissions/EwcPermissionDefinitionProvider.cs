/*
 * Builds the module's permission tree and ties each permission to feature state. Define adds one
 * group containing plain permissions and three parents with children. PostDefine then walks that
 * group, covering parents and children alike, and adds state checkers to each permission.
 * PostDefine depends on Define having created the group, and ABP ensures this by running every
 * provider's Define before any PostDefine.
 */
using Zalvotia.Ics.Ewc.Clients;
using Zalvotia.Ics.Ewc.Features;
using Zalvotia.Ics.Ewc.Localization;
using Zalvotia.Ics.Ewc.Records;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.SimpleStateChecking;

namespace Zalvotia.Ics.Ewc.Permissions;

public class EwcPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void PostDefine(IPermissionDefinitionContext context)
    {
        // All permissions in the group share one checker instance for the module switch.
        var ewcEnableSimpleStateChecker = new EwcEnableSimpleStateChecker(EwcFeatures.EnableModule);
        foreach (var permissionDefinition in context.GetGroup(EwcPermissions.GroupName).GetPermissionsWithChildren())
        {
            permissionDefinition.StateCheckers.Add(ewcEnableSimpleStateChecker);
            // Only the PenWuSetting permission receives a second checker, so both the module
            // feature and its own feature bear on it; the match is made by exact name.
            if (permissionDefinition.Name == EwcPermissions.PenWuSetting.Default)
            {
                permissionDefinition.StateCheckers.Add(new EwcEnableSimpleStateChecker(EwcFeatures.EnablePenWuSetting));
            }
        }
    }

    public override void Define(IPermissionDefinitionContext context)
    {

        var myGroup = context.AddGroup(
            EwcPermissions.GroupName,
               L("Permission:Ewc"));

        // MultiTenancySides.Both lets this permission be granted on both the host side and the
        // tenant side.
        myGroup.AddPermission(EwcPermissions.Default, L("Permission:Ewc"), MultiTenancySides.Both);

        myGroup.AddPermission(EwcPermissions.Home, L("Permission:Home"), MultiTenancySides.Both);

        myGroup.AddPermission(EwcPermissions.Record, L("Permission:EwcRecord"), MultiTenancySides.Both);
        var recordAlert = myGroup.AddPermission(EwcPermissions.EwcRecordAlert.Default, L("Permission:EwcRecordAlert"), MultiTenancySides.Both);
        // Child names extend their parent's constant; for example, Close is
        // "Ewc.EwcRecordAlert.Close".
        recordAlert.AddChild(EwcPermissions.EwcRecordAlert.Close, L("Permission:Close"), MultiTenancySides.Both);
        recordAlert.AddChild(EwcPermissions.EwcRecordAlert.ViewAlert, L("Permission:ViewAlert"), MultiTenancySides.Both);

        var client = myGroup.AddPermission(EwcPermissions.EwcClient.Default, L("Permission:EwcClient"), MultiTenancySides.Both);
        // Children under different parents share localization keys such as Permission:Create, so
        // they show the same label.
        client.AddChild(EwcPermissions.EwcClient.Create, L("Permission:Create"), MultiTenancySides.Both);
        client.AddChild(EwcPermissions.EwcClient.Update, L("Permission:Update"), MultiTenancySides.Both);
        client.AddChild(EwcPermissions.EwcClient.Delete, L("Permission:Delete"), MultiTenancySides.Both);

        var clientAlert = myGroup.AddPermission(EwcPermissions.EwcClientAlert.Default, L("Permission:EwcClientAlert"), MultiTenancySides.Both);
        clientAlert.AddChild(EwcPermissions.EwcClientAlert.Create, L("Permission:Create"), MultiTenancySides.Both);
        clientAlert.AddChild(EwcPermissions.EwcClientAlert.Update, L("Permission:Update"), MultiTenancySides.Both);
        clientAlert.AddChild(EwcPermissions.EwcClientAlert.Delete, L("Permission:Delete"), MultiTenancySides.Both);

        // PenWuSetting is a leaf with no children; PostDefine matches it by name to add its extra
        // checker.
        myGroup.AddPermission(EwcPermissions.PenWuSetting.Default, L("Permission:PenWuSetting"), MultiTenancySides.Both);

    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<EwcResource>(name);
    }
}
