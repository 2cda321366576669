/*
 * A permission state checker that leaves a permission enabled only while IFeatureChecker reports
 * the feature named in its constructor as enabled; it resolves that checker from the context's
 * service provider on every check.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;

namespace Zalvotia.Ics.Ewc.Permissions;

/// <summary>
/// 功能开启时权限才可用
/// </summary>
public class EwcEnableSimpleStateChecker : ISimpleStateChecker<PermissionDefinition>
{
    private readonly string _featureName;

    public EwcEnableSimpleStateChecker(string featureName)
    {
        _featureName = featureName;
    }

    public Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
    {
        return context.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(_featureName);
    }
}
