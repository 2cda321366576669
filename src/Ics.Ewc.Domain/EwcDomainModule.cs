/*
 * Loading this module first loads the shared domain module it depends on.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Ewc;

[DependsOn(typeof(EwcDomainSharedModule))]
public class EwcDomainModule : AbpModule
{
}
