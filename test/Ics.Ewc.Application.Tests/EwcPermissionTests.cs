/*
 * Checks the definitions the contracts module registers: the feature group's two toggles, the
 * shape of the permission tree, and that granted permissions are honoured only while the tenant's
 * features are on. Only EwcApplicationContractsModule is booted, so no application services are
 * involved. Definitions are read straight from the feature and permission definition managers.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Validation.StringValues;
using Xunit;
using Zalvotia.Ics.Ewc.Features;
using Zalvotia.Ics.Ewc.Permissions;

namespace Zalvotia.Ics.Ewc;

public class EwcPermissionTests
{
    /// <summary>
    /// Set in a field initializer, so each test gets a freshly created application with its own
    /// grant and feature state.
    /// </summary>
    private readonly IServiceProvider _services = AbpApplicationFactory.Create<EwcApplicationContractsModule>().ServiceProvider;

    [Fact]
    public void Features_are_toggles_off_by_default()
    {
        var group = _services.GetRequiredService<FeatureDefinitionManager>().Groups.Single(g => g.Name == EwcFeatures.GroupName);

        // The feature names must appear in exactly this order. Each must default to "False" and
        // use a toggle value type.
        Assert.Equal(new[] { EwcFeatures.EnableModule, EwcFeatures.EnablePenWuSetting }, group.Features.Select(f => f.Name));
        Assert.All(group.Features, f => Assert.Equal("False", f.DefaultValue));
        Assert.All(group.Features, f => Assert.IsType<ToggleStringValueType>(f.ValueType));
    }

    [Fact]
    public void Permission_tree_is_defined()
    {
        var group = _services.GetRequiredService<PermissionDefinitionManager>().GetGroup(EwcPermissions.GroupName);

        Assert.Equal(
            new[] { EwcPermissions.Default, EwcPermissions.Home, EwcPermissions.Record, EwcPermissions.EwcRecordAlert.Default,
                EwcPermissions.EwcClient.Default, EwcPermissions.EwcClientAlert.Default, EwcPermissions.PenWuSetting.Default },
            group.Permissions.Select(p => p.Name));
        // Children are looked up by position, so indexes 3, 4 and 5 rely on the top-level order
        // asserted just above: record alert, client, client alert.
        Assert.Equal(
            new[] { EwcPermissions.EwcRecordAlert.Close, EwcPermissions.EwcRecordAlert.ViewAlert },
            group.Permissions[3].Children.Select(p => p.Name));
        Assert.Equal(
            new[] { EwcPermissions.EwcClient.Create, EwcPermissions.EwcClient.Update, EwcPermissions.EwcClient.Delete },
            group.Permissions[4].Children.Select(p => p.Name));
        Assert.Equal(
            new[] { EwcPermissions.EwcClientAlert.Create, EwcPermissions.EwcClientAlert.Update, EwcPermissions.EwcClientAlert.Delete },
            group.Permissions[5].Children.Select(p => p.Name));
    }

    [Fact]
    public async Task Granted_permissions_hold_only_while_the_tenant_has_the_features_on()
    {
        var tenantId = Guid.NewGuid();
        var features = _services.GetRequiredService<FeatureChecker>();
        var permissions = _services.GetRequiredService<IPermissionChecker>();
        _services.GetRequiredService<PermissionChecker>().Grant(tenantId, EwcPermissions.EwcClient.Create, EwcPermissions.PenWuSetting.Default);

        using (_services.GetRequiredService<ICurrentTenant>().Change(tenantId))
        {
            // The grant alone is not enough: with EnableModule still at its "False" default, the
            // permission reads as not granted.
            Assert.False(await permissions.IsGrantedAsync(EwcPermissions.EwcClient.Create));
            features.SetForTenant(tenantId, EwcFeatures.EnableModule, "True");
            Assert.True(await permissions.IsGrantedAsync(EwcPermissions.EwcClient.Create));
            // Delete was never granted. PenWuSetting stays off until its own feature is switched
            // on, even with the module feature on.
            Assert.False(await permissions.IsGrantedAsync(EwcPermissions.EwcClient.Delete));
            Assert.False(await permissions.IsGrantedAsync(EwcPermissions.PenWuSetting.Default));
            features.SetForTenant(tenantId, EwcFeatures.EnablePenWuSetting, "True");
            Assert.True(await permissions.IsGrantedAsync(EwcPermissions.PenWuSetting.Default));
        }
        // Outside the tenant scope, the tenant's grant no longer applies.
        Assert.False(await permissions.IsGrantedAsync(EwcPermissions.EwcClient.Create));
    }

    [Fact]
    public void GetAll_holds_the_names_of_nested_classes_too()
    {
        Assert.Contains(EwcPermissions.Home, EwcPermissions.GetAll());
        Assert.Contains(EwcPermissions.EwcClientAlert.Delete, EwcPermissions.GetAll());
        Assert.Contains(EwcPermissions.PenWuSetting.Default, EwcPermissions.GetAll());
        // EwcFeatures.GetAll returns the group name as well as the two feature names, in this
        // order.
        Assert.Equal(new[] { EwcFeatures.GroupName, EwcFeatures.EnableModule, EwcFeatures.EnablePenWuSetting }, EwcFeatures.GetAll());
    }
}
