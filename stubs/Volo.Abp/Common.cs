// Stand-in for ABP's localization, reflection and multi-tenancy members (Volo.Abp.Core, Volo.Abp.MultiTenancy),
// which no registry here serves: only the members this project calls.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Volo.Abp.Localization
{
    public class LocalizableString
    {
        /// <summary>
        /// This stub ignores the resource and the name, unlike ABP, which keeps both.
        /// </summary>
        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString();
        }
    }
}

namespace Volo.Abp.Reflection
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// The values of the public constants of a type and of its nested types.
        /// </summary>
        public static string[] GetPublicConstantsRecursively(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral)
                .Select(f => f.GetRawConstantValue()?.ToString())
                .Concat(type.GetNestedTypes().SelectMany(GetPublicConstantsRecursively))
                .ToArray();
        }
    }
}

namespace Volo.Abp.MultiTenancy
{
    [Flags]
    public enum MultiTenancySides
    {
        Tenant = 1,
        Host = 2,
        Both = Tenant | Host
    }

    public interface IMultiTenant
    {
        Guid? TenantId { get; set; }
    }

    public interface ICurrentTenant
    {
        Guid? Id { get; }
        IDisposable Change(Guid? id);
    }

    public class CurrentTenant : ICurrentTenant
    {
        private readonly AsyncLocal<Guid?> _id = new();

        public Guid? Id => _id.Value;

        public IDisposable Change(Guid? id)
        {
            var previousId = _id.Value;
            _id.Value = id;
            return new RestoreOnDispose(() => _id.Value = previousId);
        }

        private sealed record RestoreOnDispose(Action Restore) : IDisposable
        {
            public void Dispose() => Restore();
        }
    }
}
