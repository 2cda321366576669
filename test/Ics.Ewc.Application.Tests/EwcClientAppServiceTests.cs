/*
 * Exercises the client and alert application services inside a booted EwcApplicationModule, with
 * the device dependency replaced by a recording stub. The constructor gives one tenant the module
 * feature and every permission. Each test then works under that tenant through
 * ICurrentTenant.Change, creating, listing, updating and deleting records and asserting on the
 * returned DTOs. Tenant isolation, host-side listing by tenant id and the feature gate on the
 * spray command are checked by switching tenant, granting fewer permissions or turning on a
 * feature partway through a test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Features;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.Ewc.Clients;
using Zalvotia.Ics.Ewc.Clients.Dtos;
using Zalvotia.Ics.Ewc.Features;
using Zalvotia.Ics.Ewc.Permissions;

namespace Zalvotia.Ics.Ewc;

public class EwcClientAppServiceTests
{
    /// <summary>
    /// Registered as the IPenlinDevice singleton, so the commands the service sends can be read
    /// back from its Commands list.
    /// </summary>
    private readonly PenlinDeviceStub _penlinDevice = new();
    private readonly AbpApplication _application;
    private readonly Guid _tenantId = Guid.NewGuid();

    public EwcClientAppServiceTests()
    {
        // xUnit creates a new instance of the class for each test, so every test starts with its
        // own application, stub and random tenant id.
        _application = AbpApplicationFactory.Create<EwcApplicationModule>(s => s.AddSingleton<IPenlinDevice>(_penlinDevice));
        Get<FeatureChecker>().SetForTenant(_tenantId, EwcFeatures.EnableModule, "True");
        // Grants every name that EwcPermissions.GetAll returns. These grants only take effect
        // because the line above switches the module feature on for the same tenant.
        Get<PermissionChecker>().Grant(_tenantId, EwcPermissions.GetAll());
    }

    private T Get<T>() => _application.ServiceProvider.GetRequiredService<T>();

    [Fact]
    public void The_application_module_loads_its_dependencies_and_services()
    {
        Assert.Contains(typeof(EwcApplicationContractsModule), _application.Modules);
        Assert.Contains(typeof(EwcDomainSharedModule), _application.Modules);
        Assert.Contains(typeof(EwcDomainModule), _application.Modules);
        Assert.IsType<EwcClientAlertAppService>(Get<IEwcClientAlertAppService>());
        Assert.IsType<EwcClientAppService>(Get<IEwcClientAppService>());
    }

    [Fact]
    public async Task Alert_configurations_are_created_listed_updated_and_deleted()
    {
        var alerts = Get<IEwcClientAlertAppService>();
        using (Get<ICurrentTenant>().Change(_tenantId))
        {
            var second = await alerts.CreateAsync(new CreateUpdateEwcClientAlertDto { Name = "B", Pm25Alert1 = 75 });
            await alerts.CreateAsync(new CreateUpdateEwcClientAlertDto { Name = "A" });

            // A MaxResultCount of 1 trims Items to the first name in sort order, "A", while
            // TotalCount still counts both records.
            var page = await alerts.GetListAsync(new PagedAndSortedResultRequestDto { Sorting = "Name", MaxResultCount = 1 });
            Assert.Equal(2, page.TotalCount);
            Assert.Equal("A", Assert.Single(page.Items).Name);
            Assert.Equal(75, (await alerts.GetAsync(second.Id)).Pm25Alert1);

            await alerts.UpdateAsync(second.Id, new CreateUpdateEwcClientAlertDto { Name = "C", Pm25Alert1 = 80 });
            Assert.Equal(80, (await alerts.GetAsync(second.Id)).Pm25Alert1);
            // After deletion, GetAsync must throw EntityNotFoundException, and only "A" remains in
            // the unpaged GetAllListAsync result.
            await alerts.DeleteAsync(second.Id);
            await Assert.ThrowsAsync<EntityNotFoundException>(() => alerts.GetAsync(second.Id));
            Assert.Equal("A", Assert.Single(await alerts.GetAllListAsync()).Name);
        }
    }

    [Fact]
    public async Task Clients_carry_their_alert_name_and_stay_in_their_tenant()
    {
        var clients = Get<IEwcClientAppService>();
        Guid otherClientId;
        using (Get<ICurrentTenant>().Change(_tenantId))
        {
            var alert = await Get<IEwcClientAlertAppService>().CreateAsync(new CreateUpdateEwcClientAlertDto { Name = "Site" });
            var first = await clients.CreateAsync(new CreateUpdateEwcClientDto { Name = "North", AlertId = alert.Id });
            otherClientId = (await clients.CreateAsync(new CreateUpdateEwcClientDto { Name = "South", AlertId = alert.Id })).Id;

            // Descending name order puts South before North. The AlertName on each item is
            // resolved from the shared "Site" alert, since the input DTOs carry only AlertId.
            var page = await clients.GetListAsync(new PagedAndSortedResultRequestDto { Sorting = "Name desc" });
            Assert.Equal(new[] { "South", "North" }, page.Items.Select(c => c.Name));
            Assert.All(page.Items, c => Assert.Equal("Site", c.AlertName));

            var updated = await clients.UpdateAsync(first.Id, new CreateUpdateEwcClientDto { Name = "East", AlertId = alert.Id });
            Assert.Equal(("East", "Site"), (updated.Name, (await clients.GetAsync(first.Id)).AlertName));
            await clients.DeleteAsync(first.Id);
            await Assert.ThrowsAsync<EntityNotFoundException>(() => clients.GetAsync(first.Id));
        }

        var otherTenantId = Guid.NewGuid();
        Get<FeatureChecker>().SetForTenant(otherTenantId, EwcFeatures.EnableModule, "True");
        // The second tenant gets only the EwcClient default permission, so reads work but creating
        // clients, listing another tenant and listing alerts are refused.
        Get<PermissionChecker>().Grant(otherTenantId, EwcPermissions.EwcClient.Default);
        using (Get<ICurrentTenant>().Change(otherTenantId))
        {
            // Empty because both clients created earlier belong to _tenantId and are not visible
            // from this tenant.
            Assert.Empty((await clients.GetListAsync(new PagedAndSortedResultRequestDto())).Items);
            await Assert.ThrowsAsync<AbpAuthorizationException>(() => clients.CreateAsync(new CreateUpdateEwcClientDto { Name = "West" }));
            await Assert.ThrowsAsync<AbpAuthorizationException>(() => clients.GetAllListAsync(_tenantId));
            await Assert.ThrowsAsync<AbpAuthorizationException>(() => Get<IEwcClientAlertAppService>().GetAllListAsync());
            Assert.Empty(await clients.GetAllListAsync());
        }
        // Back on the host side, listing without a tenant id is refused. Passing _tenantId returns
        // just South, because North was deleted.
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => clients.GetAllListAsync());
        Assert.Equal(otherClientId, Assert.Single(await clients.GetAllListAsync(_tenantId)).Id);
    }

    [Fact]
    public async Task PenWu_sends_the_spray_command_only_while_its_feature_is_on()
    {
        var clients = Get<IEwcClientAppService>();
        using (Get<ICurrentTenant>().Change(_tenantId))
        {
            var client = await clients.CreateAsync(new CreateUpdateEwcClientDto { Name = "North", PenlinDeviceNo = "PL-1" });
            // The tenant holds the PenWuSetting grant, yet the call is refused while
            // EnablePenWuSetting is off for the tenant.
            await Assert.ThrowsAsync<AbpAuthorizationException>(() => clients.PenWuSettingAsync(client.Id, 30));

            Get<FeatureChecker>().SetForTenant(_tenantId, EwcFeatures.EnablePenWuSetting, "True");
            await clients.PenWuSettingAsync(client.Id, 30);
            // Single also shows that the refused call sent nothing to the stub. The recorded pair
            // is the client's device number and the value 30 passed in.
            Assert.Equal(("PL-1", 30), Assert.Single(_penlinDevice.Commands));
        }
    }
}
