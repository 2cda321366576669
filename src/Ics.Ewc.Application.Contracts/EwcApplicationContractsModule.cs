/*
 * Declares the ABP module for these contracts; its DependsOn list makes ABP load the shared
 * domain, DDD application contracts and authorization modules before this one.
 */
using Zalvotia.Ics.Ewc;
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Ewc;

[DependsOn(
    typeof(EwcDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule)
)]
public class EwcApplicationContractsModule : AbpModule
{
}
