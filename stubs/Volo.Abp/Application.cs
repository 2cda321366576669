// Stand-in for ABP's application layer (Volo.Abp.Ddd.Application[.Contracts]), which no registry here serves: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Mapster;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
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

    /// <summary>
    /// Get, paged and sorted list, create, update and delete over the repository, each first checked against its policy name.
    /// </summary>
    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        where TEntity : AggregateRoot<TKey>
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected IRepository<TEntity, TKey> Repository { get; }
        protected string GetPolicyName { get; set; }
        protected string GetListPolicyName { get; set; }
        protected string CreatePolicyName { get; set; }
        protected string UpdatePolicyName { get; set; }
        protected string DeletePolicyName { get; set; }

        protected CrudAppService(IRepository<TEntity, TKey> repository)
        {
            Repository = repository;
        }

        public virtual async Task<TEntityDto> GetAsync(TKey id)
        {
            await CheckPolicyAsync(GetPolicyName);
            return await MapToGetOutputDtoAsync(await Repository.GetAsync(id));
        }

        public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            await CheckPolicyAsync(GetListPolicyName);
            var query = await Repository.GetQueryableAsync();
            if (!string.IsNullOrWhiteSpace(input.Sorting))
            {
                query = query.OrderBy(input.Sorting);
            }
            var entities = query.Skip(input.SkipCount).Take(input.MaxResultCount).ToList();
            return new PagedResultDto<TEntityDto> { TotalCount = query.Count(), Items = await MapToGetListOutputDtosAsync(entities) };
        }

        public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
        {
            await CheckPolicyAsync(CreatePolicyName);
            return await MapToGetOutputDtoAsync(await Repository.InsertAsync(input.Adapt<TEntity>()));
        }

        public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
        {
            await CheckPolicyAsync(UpdatePolicyName);
            // The input is mapped onto the entity object the repository holds, and nothing is
            // written back, while ABP's CrudAppService also calls the repository's UpdateAsync
            // after mapping.
            return await MapToGetOutputDtoAsync(input.Adapt(await Repository.GetAsync(id)));
        }

        public virtual async Task DeleteAsync(TKey id)
        {
            await CheckPolicyAsync(DeletePolicyName);
            await Repository.DeleteAsync(id);
        }

        protected virtual Task<TEntityDto> MapToGetOutputDtoAsync(TEntity entity)
        {
            return Task.FromResult(entity.Adapt<TEntityDto>());
        }

        protected virtual Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities)
        {
            return Task.FromResult(entities.Adapt<List<TEntityDto>>());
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
