// Stand-in for ABP's application layer (Volo.Abp.Ddd.Application[.Contracts]), which no registry here serves: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Application.Dtos
{
    [Serializable]
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }

    [Serializable]
    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }

    [Serializable]
    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }
        public IReadOnlyList<T> Items { get; set; }
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService
    {
    }

    public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput> : IApplicationService
    {
        Task<TEntityDto> GetAsync(TKey id);
        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
        Task<TEntityDto> CreateAsync(TCreateInput input);
        Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
        Task DeleteAsync(TKey id);
    }

    public abstract class ApplicationService : IApplicationService
    {
        public IServiceProvider ServiceProvider { get; set; }

        protected ICurrentTenant CurrentTenant => ServiceProvider.GetRequiredService<ICurrentTenant>();

        protected async Task CheckPolicyAsync(string policyName)
        {
            if (policyName != null && !await ServiceProvider.GetRequiredService<IPermissionChecker>().IsGrantedAsync(policyName))
            {
                throw new AbpAuthorizationException(policyName + " is not granted");
            }
        }
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationException : Exception
    {
        public AbpAuthorizationException(string message) : base(message)
        {
        }
    }
}
