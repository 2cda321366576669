/*
 * CRUD over alert configurations through the CrudAppService base, with each operation gated by an
 * EwcClientAlert permission, plus one unpaged list of every configuration the repository returns.
 */
using Zalvotia.Ics.Ewc.Clients.Dtos;
using Zalvotia.Ics.Ewc.Permissions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Ewc.Clients
{
    public class EwcClientAlertAppService : CrudAppService<EwcClientAlert, EwcClientAlertDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateEwcClientAlertDto, CreateUpdateEwcClientAlertDto>, IEwcClientAlertAppService
    {
        public EwcClientAlertAppService(IRepository<EwcClientAlert, Guid> repository) : base(repository)
        {
            GetPolicyName = EwcPermissions.EwcClientAlert.Default;
            GetListPolicyName = EwcPermissions.EwcClientAlert.Default;
            CreatePolicyName = EwcPermissions.EwcClientAlert.Create;
            UpdatePolicyName = EwcPermissions.EwcClientAlert.Update;
            DeletePolicyName = EwcPermissions.EwcClientAlert.Delete;
        }

        /// <summary>
        /// Unlike the paged GetListAsync, this returns the whole repository list with no sorting or
        /// paging, but it checks the same list permission first.
        /// </summary>
        public async Task<List<EwcClientAlertDto>> GetAllListAsync()
        {
            await CheckPolicyAsync(GetListPolicyName);
            return await MapToGetListOutputDtosAsync(await Repository.GetListAsync());
        }
    }
}
