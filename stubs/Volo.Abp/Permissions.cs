// Stand-in for ABP's permissions (Volo.Abp.Authorization) and, in PermissionChecker.Grant, its permission management
// and sign-in, which no registry here serves: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions
{
    public abstract class PermissionDefinitionProvider
    {
        public abstract void Define(IPermissionDefinitionContext context);

        public virtual void PostDefine(IPermissionDefinitionContext context)
        {
        }
    }

    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null);
        PermissionGroupDefinition GetGroup(string name);
    }

    public class PermissionGroupDefinition
    {
        public string Name { get; }
        public List<PermissionDefinition> Permissions { get; } = new();

        public PermissionGroupDefinition(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The display name and multi-tenancy side are dropped here and in AddChild, so a
        /// permission that ABP limits to one side can be granted on both.
        /// </summary>
        public PermissionDefinition AddPermission(string name, LocalizableString displayName = null, MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            var permission = new PermissionDefinition(name);
            Permissions.Add(permission);
            return permission;
        }

        public List<PermissionDefinition> GetPermissionsWithChildren()
        {
            return Permissions.SelectMany(p => p.WithChildren()).ToList();
        }
    }

    public class PermissionDefinition
    {
        public string Name { get; }
        public List<PermissionDefinition> Children { get; } = new();
        public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();

        public PermissionDefinition(string name)
        {
            Name = name;
        }

        public PermissionDefinition AddChild(string name, LocalizableString displayName = null, MultiTenancySides multiTenancySide = MultiTenancySides.Both)
        {
            var child = new PermissionDefinition(name);
            Children.Add(child);
            return child;
        }

        public IEnumerable<PermissionDefinition> WithChildren()
        {
            return Children.SelectMany(c => c.WithChildren()).Prepend(this);
        }
    }

    /// <summary>
    /// Runs every provider's Define, then every provider's PostDefine.
    /// </summary>
    public class PermissionDefinitionManager : IPermissionDefinitionContext
    {
        public List<PermissionGroupDefinition> Groups { get; } = new();

        public PermissionDefinitionManager(IEnumerable<PermissionDefinitionProvider> providers)
        {
            var providerList = providers.ToList();
            providerList.ForEach(p => p.Define(this));
            providerList.ForEach(p => p.PostDefine(this));
        }

        public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null)
        {
            var group = new PermissionGroupDefinition(name);
            Groups.Add(group);
            return group;
        }

        public PermissionGroupDefinition GetGroup(string name)
        {
            return Groups.FirstOrDefault(g => g.Name == name) ?? throw new ArgumentException("Undefined permission group: " + name);
        }

        public PermissionDefinition GetOrNull(string name)
        {
            return Groups.SelectMany(g => g.GetPermissionsWithChildren()).FirstOrDefault(p => p.Name == name);
        }
    }

    public interface IPermissionChecker
    {
        Task<bool> IsGrantedAsync(string name);
    }

    /// <summary>
    /// Granted when the permission is defined, all its state checkers are enabled and the current tenant's user holds it.
    /// </summary>
    public class PermissionChecker : IPermissionChecker
    {
        private readonly HashSet<(Guid?, string)> _grants = new();
        private readonly PermissionDefinitionManager _definitions;
        private readonly ICurrentTenant _currentTenant;
        private readonly IServiceProvider _serviceProvider;

        public PermissionChecker(PermissionDefinitionManager definitions, ICurrentTenant currentTenant, IServiceProvider serviceProvider)
        {
            _definitions = definitions;
            _currentTenant = currentTenant;
            _serviceProvider = serviceProvider;
        }

        public void Grant(Guid? tenantId, params string[] names)
        {
            foreach (var name in names)
            {
                _grants.Add((tenantId, name));
            }
        }

        public async Task<bool> IsGrantedAsync(string name)
        {
            var permission = _definitions.GetOrNull(name);
            if (permission == null)
            {
                return false;
            }
            foreach (var stateChecker in permission.StateCheckers)
            {
                if (!await stateChecker.IsEnabledAsync(new SimpleStateCheckerContext<PermissionDefinition>(_serviceProvider, permission)))
                {
                    return false;
                }
            }
            // Grants come only from Grant, keyed by tenant and name, and the permission's side is
            // not checked; ABP asks its permission value providers, such as user and role, and
            // refuses a permission whose side excludes the current one.
            return _grants.Contains((_currentTenant.Id, name));
        }
    }
}

namespace Volo.Abp.SimpleStateChecking
{
    public interface ISimpleStateChecker<TState>
    {
        Task<bool> IsEnabledAsync(SimpleStateCheckerContext<TState> context);
    }

    public record SimpleStateCheckerContext<TState>(IServiceProvider ServiceProvider, TState State);
}
