// Stand-in for Prism 2 (Microsoft.Practices.Composite.UnityExtensions.dll): UnityContainerHelper.
using System;
using Unity;

namespace Microsoft.Practices.Composite.UnityExtensions
{
    /// <summary>Container helpers.</summary>
    public static class UnityContainerHelper
    {
        /// <summary>Resolves <typeparamref name="T"/>, or returns null when the container cannot.</summary>
        public static T TryResolve<T>(this IUnityContainer container)
        {
            try
            {
                return container.Resolve<T>();
            }
            catch (ResolutionFailedException)
            {
                return default(T);
            }
        }
    }
}
