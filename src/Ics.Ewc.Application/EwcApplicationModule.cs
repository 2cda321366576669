/*
 * Loading this module also loads the domain and contracts modules.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Ewc;

[DependsOn(
    typeof(EwcDomainModule),
    typeof(EwcApplicationContractsModule)
)]
public class EwcApplicationModule : AbpModule
{
}
