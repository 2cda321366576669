/*
 * Builds the module's service provider with a device that records each spray command, then turns
 * on both module features and grants every module permission for one new tenant. Inside that
 * tenant it creates an alert configuration, creates a client that refers to it, lists the clients
 * with their alert names, and sends one spray command.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.MultiTenancy;
using Zalvotia.Ics.Ewc;
using Zalvotia.Ics.Ewc.Clients;
using Zalvotia.Ics.Ewc.Clients.Dtos;
using Zalvotia.Ics.Ewc.Features;
using Zalvotia.Ics.Ewc.Permissions;

// The host's part: load the module with the sprinkler stand-in, and set up one tenant
// as ABP's feature and permission management would.
var services = AbpApplicationFactory.Create<EwcApplicationModule>(s => s.AddSingleton<IPenlinDevice, PenlinDeviceStub>()).ServiceProvider;
var tenantId = Guid.NewGuid();
services.GetRequiredService<FeatureChecker>().SetForTenant(tenantId, EwcFeatures.EnableModule, "True");
services.GetRequiredService<FeatureChecker>().SetForTenant(tenantId, EwcFeatures.EnablePenWuSetting, "True");
// The grant is keyed on this tenant, and every check below reads the current tenant, so the calls
// only pass inside Change(tenantId).
services.GetRequiredService<PermissionChecker>().Grant(tenantId, EwcPermissions.GetAll());

// An example of a caller.
using (services.GetRequiredService<ICurrentTenant>().Change(tenantId))
{
    var alert = await services.GetRequiredService<IEwcClientAlertAppService>()
        .CreateAsync(new CreateUpdateEwcClientAlertDto { Name = "Site alert", Pm25Alert1 = 75, Pm25Alert2 = 115, Pm25Alert3 = 150 });
    Console.WriteLine($"Alert configuration {alert.Name}: PM2.5 {alert.Pm25Alert1}/{alert.Pm25Alert2}/{alert.Pm25Alert3}");

    var clients = services.GetRequiredService<IEwcClientAppService>();
    var client = await clients.CreateAsync(new CreateUpdateEwcClientDto { DeviceNo = "EWC-001", Name = "North gate", AlertId = alert.Id, PenlinDeviceNo = "PL-001" });
    foreach (var listed in await clients.GetAllListAsync())
    {
        Console.WriteLine($"Client {listed.DeviceNo} {listed.Name}, alert: {listed.AlertName}, sprinkler: {listed.PenlinDeviceNo}");
    }
    // Looks up the client just created and passes its PenlinDeviceNo, PL-001, with time 60 to the
    // registered IPenlinDevice.
    await clients.PenWuSettingAsync(client.Id, 60);
}
