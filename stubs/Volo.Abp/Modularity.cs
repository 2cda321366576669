// Stand-in for ABP's module system and its service registration (Volo.Abp.Core), which no registry here serves: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Features;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Modularity
{
    /// <summary>
    /// Empty here, while ABP's AbpModule offers ConfigureServices and initialization hooks that ABP
    /// calls on each loaded module.
    /// </summary>
    public abstract class AbpModule
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsOnAttribute : Attribute
    {
        public Type[] DependedTypes { get; }

        public DependsOnAttribute(params Type[] dependedTypes)
        {
            DependedTypes = dependedTypes;
        }
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationContractsModule : AbpModule
    {
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : AbpModule
    {
    }
}

namespace Volo.Abp
{
    public record AbpApplication(IReadOnlyList<Type> Modules, IServiceProvider ServiceProvider);

    public static class AbpApplicationFactory
    {
        /// <summary>
        /// Loads the startup module and every module it depends on, registers what their assemblies define,
        /// then lets the host add its own services.
        /// </summary>
        public static AbpApplication Create<TStartupModule>(Action<IServiceCollection> configureServices = null)
            where TStartupModule : AbpModule
        {
            var modules = new List<Type>();
            AddModule(typeof(TStartupModule), modules);

            var services = new ServiceCollection();
            foreach (var type in modules.Select(m => m.Assembly).Distinct().SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract))
            {
                foreach (var providerType in new[] { typeof(PermissionDefinitionProvider), typeof(FeatureDefinitionProvider) }.Where(p => p.IsAssignableFrom(type)))
                {
                    services.AddSingleton(providerType, type);
                }
                foreach (var serviceInterface in type.GetInterfaces().Where(i => i != typeof(IApplicationService) && typeof(IApplicationService).IsAssignableFrom(i)))
                {
                    services.AddTransient(serviceInterface, sp =>
                    {
                        var service = (ApplicationService)ActivatorUtilities.CreateInstance(sp, type);
                        service.ServiceProvider = sp;
                        return service;
                    });
                }
            }
            services.AddSingleton<ICurrentTenant, CurrentTenant>();
            services.AddSingleton(typeof(IRepository<,>), typeof(MemoryRepository<,>));
            services.AddSingleton<FeatureDefinitionManager>();
            services.AddSingleton<FeatureChecker>();
            services.AddSingleton<IFeatureChecker>(sp => sp.GetRequiredService<FeatureChecker>());
            services.AddSingleton<PermissionDefinitionManager>();
            services.AddSingleton<PermissionChecker>();
            services.AddSingleton<IPermissionChecker>(sp => sp.GetRequiredService<PermissionChecker>());
            configureServices?.Invoke(services);
            // The provider is built and usable at once, whereas ABP's Create returns an
            // application whose Initialize must run before its services are used.
            return new AbpApplication(modules, services.BuildServiceProvider());
        }

        private static void AddModule(Type moduleType, List<Type> modules)
        {
            if (modules.Contains(moduleType))
            {
                return;
            }
            foreach (var dependedType in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(d => d.DependedTypes))
            {
                AddModule(dependedType, modules);
            }
            modules.Add(moduleType);
        }
    }
}
