// Stand-in for ABP's features (Volo.Abp.Features) and, in FeatureChecker.SetForTenant, its feature management,
// which no registry here serves: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features
{
    public abstract class FeatureDefinitionProvider
    {
        public abstract void Define(IFeatureDefinitionContext context);
    }

    public interface IFeatureDefinitionContext
    {
        FeatureGroupDefinition AddGroup(string name, LocalizableString displayName = null);
    }

    public class FeatureGroupDefinition
    {
        public string Name { get; }
        public List<FeatureDefinition> Features { get; } = new();

        public FeatureGroupDefinition(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Only the name, default value and value type are kept; the display name, description and
        /// visibility arguments are dropped, unlike in ABP.
        /// </summary>
        public FeatureDefinition AddFeature(string name, string defaultValue = null, LocalizableString displayName = null,
            LocalizableString description = null, ToggleStringValueType valueType = null, bool isVisibleToClients = true, bool isAvailableToHost = true)
        {
            var feature = new FeatureDefinition(name, defaultValue, valueType);
            Features.Add(feature);
            return feature;
        }
    }

    public record FeatureDefinition(string Name, string DefaultValue, ToggleStringValueType ValueType);

    public class FeatureDefinitionManager : IFeatureDefinitionContext
    {
        public List<FeatureGroupDefinition> Groups { get; } = new();

        public FeatureDefinitionManager(IEnumerable<FeatureDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public FeatureGroupDefinition AddGroup(string name, LocalizableString displayName = null)
        {
            var group = new FeatureGroupDefinition(name);
            Groups.Add(group);
            return group;
        }

        public FeatureDefinition Get(string name)
        {
            return Groups.SelectMany(g => g.Features).FirstOrDefault(f => f.Name == name)
                ?? throw new ArgumentException("Undefined feature: " + name);
        }
    }

    public interface IFeatureChecker
    {
        Task<bool> IsEnabledAsync(string name);
    }

    /// <summary>
    /// The current tenant's value of a feature, else its default.
    /// </summary>
    public class FeatureChecker : IFeatureChecker
    {
        private readonly Dictionary<(Guid?, string), string> _tenantValues = new();
        private readonly FeatureDefinitionManager _definitions;
        private readonly ICurrentTenant _currentTenant;

        public FeatureChecker(FeatureDefinitionManager definitions, ICurrentTenant currentTenant)
        {
            _definitions = definitions;
            _currentTenant = currentTenant;
        }

        public void SetForTenant(Guid? tenantId, string name, string value)
        {
            _tenantValues[(tenantId, name)] = value;
        }

        public Task<bool> IsEnabledAsync(string name)
        {
            var feature = _definitions.Get(name);
            var value = _tenantValues.GetValueOrDefault((_currentTenant.Id, name), feature.DefaultValue);
            // Any value other than true in some letter case, null included, gives false here,
            // while ABP parses the value as a boolean, returns false for null or empty, and throws
            // for a value that isn't a boolean.
            return Task.FromResult(string.Equals(value, "true", StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Volo.Abp.Validation.StringValues
{
    public class ToggleStringValueType
    {
    }
}
