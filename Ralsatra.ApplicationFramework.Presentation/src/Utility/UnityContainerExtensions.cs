using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Unity;
using Unity.Injection;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Registers which view (or preview view model) a view model type creates: every instance
    /// of the view model type that the container builds gets its factory property
    /// (<c>GetAssociatedViewType</c>, <c>GetAssociatedPreviewViewModelType</c>) injected. The
    /// associations of one type add up: Unity 5 replaces the injection members of a type on
    /// each registration, so the type is registered again with all of them.
    /// </summary>
    public static class UnityContainerExtensions
    {
        private static readonly ConditionalWeakTable<IUnityContainer, Dictionary<Type, Dictionary<string, Type>>> Associations =
            new ConditionalWeakTable<IUnityContainer, Dictionary<Type, Dictionary<string, Type>>>();

        /// <summary>
        /// Every <typeparamref name="TViewModel"/> the container builds gets
        /// <c>GetAssociatedViewType</c> set to return <typeparamref name="TView"/>.
        /// </summary>
        public static IUnityContainer InjectAssociatedViewType<TViewModel, TView>(this IUnityContainer container)
        {
            return Associate(container, typeof(TViewModel), "GetAssociatedViewType", typeof(TView));
        }

        /// <summary>
        /// Every <typeparamref name="TViewModel"/> the container builds gets
        /// <c>GetAssociatedPreviewViewModelType</c> set to return <typeparamref name="TPreviewViewModel"/>.
        /// </summary>
        public static IUnityContainer InjectAssociatedPreviewViewModelType<TViewModel, TPreviewViewModel>(this IUnityContainer container)
        {
            return Associate(container, typeof(TViewModel), "GetAssociatedPreviewViewModelType", typeof(TPreviewViewModel));
        }

        private static IUnityContainer Associate(IUnityContainer container, Type viewModelType, string propertyName, Type associatedType)
        {
            var associations = Associations.GetOrCreateValue(container);
            Dictionary<string, Type> properties;
            if (!associations.TryGetValue(viewModelType, out properties))
            {
                properties = new Dictionary<string, Type>();
                associations.Add(viewModelType, properties);
            }

            properties[propertyName] = associatedType;
            var injectionMembers = properties
                .Select(property => new InjectionProperty(property.Key, CreateFactory(property.Value)))
                .ToArray<InjectionMember>();
            return container.RegisterType(viewModelType, injectionMembers);
        }

        private static Func<Type> CreateFactory(Type associatedType)
        {
            return () => associatedType;
        }
    }
}
