// Stand-in for ABP's entities and repositories (Volo.Abp.Ddd.Domain, Volo.Abp.MemoryDb), which no registry here serves:
// only the members this project calls, kept in memory with ABP's tenant filter.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain.Entities
{
    public abstract class AggregateRoot<TKey>
    {
        /// <summary>
        /// Id has a public setter here, whereas ABP's Entity&lt;TKey&gt; lets only derived types
        /// set it; this repository's insert writes it directly.
        /// </summary>
        public TKey Id { get; set; }
    }

    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(Type entityType, object id)
            : base($"There is no {entityType.Name} with id {id}")
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : AggregateRoot<TKey>
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<List<TEntity>> GetListAsync();
        Task<TEntity> GetAsync(TKey id);
        Task<TEntity> InsertAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }

    /// <summary>
    /// An IMultiTenant entity is seen only from its own tenant and takes the current tenant when inserted.
    /// </summary>
    public class MemoryRepository<TEntity, TKey> : IRepository<TEntity, TKey> where TEntity : AggregateRoot<TKey>
    {
        private readonly List<TEntity> _entities = new();
        private readonly ICurrentTenant _currentTenant;

        public MemoryRepository(ICurrentTenant currentTenant)
        {
            _currentTenant = currentTenant;
        }

        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return Task.FromResult(_entities.Where(e => e is not IMultiTenant m || m.TenantId == _currentTenant.Id).ToList().AsQueryable());
        }

        public async Task<List<TEntity>> GetListAsync()
        {
            return (await GetQueryableAsync()).ToList();
        }

        public async Task<TEntity> GetAsync(TKey id)
        {
            return (await GetQueryableAsync()).FirstOrDefault(e => e.Id.Equals(id)) ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }

        public Task<TEntity> InsertAsync(TEntity entity)
        {
            if (entity is IMultiTenant multiTenant)
            {
                multiTenant.TenantId = _currentTenant.Id;
            }
            if (entity.Id is Guid id && id == Guid.Empty)
            {
                entity.Id = (TKey)(object)Guid.NewGuid();
            }
            _entities.Add(entity);
            return Task.FromResult(entity);
        }

        public async Task DeleteAsync(TKey id)
        {
            _entities.Remove((await GetQueryableAsync()).FirstOrDefault(e => e.Id.Equals(id)));
        }
    }
}
