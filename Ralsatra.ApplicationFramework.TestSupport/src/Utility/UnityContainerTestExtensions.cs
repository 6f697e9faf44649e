using System;
using Unity;
using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;

namespace Ralsatra.ApplicationFramework.TestSupport.Utility {
    /// <summary>   Test extensions for <see cref="IUnityContainer"/>.</summary>
    /// <remarks>
    /// Consider using the AutoMocking container when using Moq! This extension method should not
    /// be needed, as the AutoMocking container injects mock objects into dependencies on all the
    /// following requests. It is a true dependency injection container.
    /// </remarks>
    public static class UnityContainerTestExtensions {
        /// <summary>
        /// Injects the <see cref="ViewMock"/> as the <see cref="IViewModel.GetAssociatedViewType"/>
        /// into all dependent on the mocks. When some dependency receives the mocked
        /// <paramref name="container"/> type registration, the mocked view type method will always
        /// return some <see cref="ViewMock"/> type.
        /// </summary>
        /// <param name="container">the container that receives the mocked type registration.</param>
        public static void InjectMockViewType<TViewModel>(this IUnityContainer container) where TViewModel : IViewModel {
            // hint: If you are confused about what is happening here, just read it backwards.
            var propertyName = PropertyHelper.GetPropertyName<TViewModel>(p => p.GetAssociatedViewType);
            // The container injects this delegate as the property value, so the view model's
            // associated view type resolves to ViewMock.
            Func<Type> returnValue = () => typeof(ViewMock);
            // Only instances of TViewModel resolved from this container get the injected property;
            // instances created with new are unaffected.
            container.RegisterType<TViewModel>(new InjectionProperty(propertyName, returnValue));
        }
    }
}
