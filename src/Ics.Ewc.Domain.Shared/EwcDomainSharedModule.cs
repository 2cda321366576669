/*
 * A module with no DependsOn and no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Ewc;

public class EwcDomainSharedModule : AbpModule
{
}
