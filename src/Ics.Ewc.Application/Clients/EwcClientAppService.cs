/*
 * CRUD over monitoring clients through CrudAppService, with each operation gated by an EwcClient
 * permission. Every mapping to EwcClientDto, single or list, passes through the list override,
 * which fills AlertName from the alert configuration whose Id matches AlertId. The service also
 * lists the clients of an explicitly named tenant and forwards a spray command to a client's
 * PenlinDeviceNo.
 */
using Zalvotia.Ics.Ewc.Clients.Dtos;
using Zalvotia.Ics.Ewc.Permissions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Ewc.Clients
{
    public class EwcClientAppService : CrudAppService<EwcClient, EwcClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateEwcClientDto, CreateUpdateEwcClientDto>, IEwcClientAppService
    {
        private readonly IRepository<EwcClientAlert, Guid> _alertRepository;
        private readonly IPenlinDevice _penlinDevice;

        public EwcClientAppService(IRepository<EwcClient, Guid> repository, IRepository<EwcClientAlert, Guid> alertRepository, IPenlinDevice penlinDevice) : base(repository)
        {
            _alertRepository = alertRepository;
            _penlinDevice = penlinDevice;
            GetPolicyName = EwcPermissions.EwcClient.Default;
            GetListPolicyName = EwcPermissions.EwcClient.Default;
            CreatePolicyName = EwcPermissions.EwcClient.Create;
            UpdatePolicyName = EwcPermissions.EwcClient.Update;
            DeletePolicyName = EwcPermissions.EwcClient.Delete;
        }

        public async Task<List<EwcClientDto>> GetAllListAsync()
        {
            await CheckPolicyAsync(GetListPolicyName);
            return await MapToGetListOutputDtosAsync(await Repository.GetListAsync());
        }

        public async Task<List<EwcClientDto>> GetAllListAsync(Guid? tenantId)
        {
            // A caller already inside a tenant may only ask for that same tenant; a caller with a
            // null tenant Id may switch to any tenant, null included.
            if (CurrentTenant.Id != null && CurrentTenant.Id != tenantId)
            {
                throw new AbpAuthorizationException("Another tenant's clients are not granted");
            }
            // The repository filters by the current tenant, so this switch decides whose clients
            // are returned; disposing it restores the previous tenant.
            using (CurrentTenant.Change(tenantId))
            {
                return await GetAllListAsync();
            }
        }

        public async Task PenWuSettingAsync(Guid id, int time)
        {
            // Gated by the spray permission rather than an EwcClient one.
            await CheckPolicyAsync(EwcPermissions.PenWuSetting.Default);
            var client = await Repository.GetAsync(id);
            await _penlinDevice.SprayAsync(client.PenlinDeviceNo, time);
        }

        protected override async Task<EwcClientDto> MapToGetOutputDtoAsync(EwcClient entity)
        {
            // Routed through the list mapping so that single results also get their AlertName.
            return (await MapToGetListOutputDtosAsync(new List<EwcClient> { entity }))[0];
        }

        /// <summary>
        /// 带上告警配置名称
        /// </summary>
        protected override async Task<List<EwcClientDto>> MapToGetListOutputDtosAsync(List<EwcClient> entities)
        {
            // Every alert configuration the repository returns is loaded once per call, however
            // many entities are mapped.
            var alerts = await _alertRepository.GetListAsync();
            var dtos = await base.MapToGetListOutputDtosAsync(entities);
            foreach (var dto in dtos)
            {
                // An AlertId that matches no configuration leaves AlertName null.
                dto.AlertName = alerts.Find(a => a.Id == dto.AlertId)?.Name;
            }
            return dtos;
        }
    }
}
