/*
 * Tests the environment selector view model. It turns every registered environment into a child
 * view model in "EnvironmentRegion" and keeps at most one child active. It switches children
 * through a key or a navigation event, follows registry changes made after activation, and refuses
 * a selection the user may not activate. CreateActiveSelector builds the shared setup: a container
 * with an event aggregator, the registry, mock views and a preview view model type. It registers
 * two environments before the selector is resolved, prepared and activated.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class EnvironmentSelectorTests
    {
        /// <summary>
        /// Minimal concrete environment view model; the registered environments name it as their
        /// ViewModelType so the selector has a type to create children from.
        /// </summary>
        public class Environment : EnvironmentViewModelBase
        {
            public Environment(IUnityContainer container) : base(container) { }
        }

        /// <summary>
        /// Counts calls to OnEnvironmentViewModelsCollectionChanged. A test expects 2 after one
        /// later add and one remove, so filling the children from the registry during prepare and
        /// activate is not counted.
        /// </summary>
        public class Selector : EnvironmentSelectorViewModelBase
        {
            public Selector(IUnityContainer container, IEnvironmentRegistry registry) : base(container, registry) { }

            public int CollectionChanges { get; private set; }

            protected override void OnEnvironmentViewModelsCollectionChanged() { CollectionChanges++; }
        }

        /// <summary>
        /// Hands back the registry and container through out parameters so tests can change the
        /// registry later and reach the event aggregator and wait cursor. Every registration comes
        /// before Resolve, and both environments exist before the selector does.
        /// </summary>
        private static Selector CreateActiveSelector(out IEnvironmentRegistry registry, out IUnityContainer container)
        {
            container = TestEnvironment.CreateContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            registry = new EnvironmentRegistry();
            container.RegisterInstance(registry);
            container.InjectMockViewType<Selector>();
            // Every Environment child gets a ViewMock as its view and a
            // DefaultEnvironmentPreviewViewModel, itself with a mock view, as its preview.
            container.InjectAssociatedViewType<Environment, TestSupport.Mocks.ViewMock>();
            container.InjectMockViewType<DefaultEnvironmentPreviewViewModel>();
            container.InjectAssociatedPreviewViewModelType<Environment, DefaultEnvironmentPreviewViewModel>();
            registry.AddEnvironment(new ApplicationEnvironment("Home") { ViewModelType = typeof(Environment) });
            registry.AddEnvironment(new ApplicationEnvironment("Service") { ViewModelType = typeof(Environment) });
            var selector = container.Resolve<Selector>();
            // Places the selector in region "Main" of a fresh mock region manager; the region is
            // created on first use.
            selector.Prepare(new RegionManagerMock(), "Main");
            selector.Activate();
            return selector;
        }

        /// <summary>
        /// Single throws when no child or more than one child has the key, so each lookup also
        /// checks that a key maps to one child.
        /// </summary>
        private static IEnvironmentViewModel Child(Selector selector, string key)
        {
            return selector.GetAllRegisteredViewModels("EnvironmentRegion").Cast<IEnvironmentViewModel>().Single(vm => vm.ApplicationEnvironment.EnvironmentKey == key);
        }

        [Fact]
        public void RegisteredEnvironmentsBecomeChildrenAndOneIsActiveAtATime()
        {
            IEnvironmentRegistry registry;
            IUnityContainer container;
            var selector = CreateActiveSelector(out registry, out container);
            var home = Child(selector, "Home");
            var service = Child(selector, "Service");

            // Right after activation no child is active yet, but each child's preview is already
            // active and points back at its host.
            Assert.Equal(ViewModelState.Prepared, home.State);
            Assert.Equal(ViewModelState.Active, home.PreviewViewModel.State);
            Assert.Same(home, home.PreviewViewModel.HostEnvironmentViewModel);

            selector.ActivateEnvironmentByKey("Home");
            // A navigation request published on the event aggregator with key "Service" moves
            // activity from Home to Service, and Home falls back to Prepared.
            container.Resolve<IEventAggregator>().GetEvent<EnvironmentNavigationRequestEvent>().Publish(new EnvironmentNavigationRequestEventArgs("Service"));

            Assert.Equal(ViewModelState.Prepared, home.State);
            Assert.Equal(ViewModelState.Active, service.State);
            Assert.Same(service, selector.GetActiveViewModel("EnvironmentRegion"));
            // An unknown key throws KeyNotFoundException rather than being ignored.
            Assert.Throws<KeyNotFoundException>(() => selector.ActivateEnvironmentByKey("Unknown"));
        }

        [Fact]
        public void EnvironmentsAddedOrRemovedLaterFollowTheRegistry()
        {
            IEnvironmentRegistry registry;
            IUnityContainer container;
            var selector = CreateActiveSelector(out registry, out container);

            registry.AddEnvironment(new ApplicationEnvironment("Config") { ViewModelType = typeof(Environment) });
            // An environment registered after activation becomes a child and is prepared at once.
            Assert.Equal(ViewModelState.Prepared, Child(selector, "Config").State);
            registry.RemoveEnvironment(new ApplicationEnvironment("Home"));

            // Removing Home leaves Service first, and the later addition Config is appended after
            // it.
            Assert.Equal(new[] { "Service", "Config" }, selector.GetAllRegisteredViewModels("EnvironmentRegion").Cast<IEnvironmentViewModel>().Select(vm => vm.ApplicationEnvironment.EnvironmentKey).ToArray());
            Assert.Equal(2, selector.CollectionChanges);
        }

        [Fact]
        public void SelectingAnEnvironmentTheUserMayNotActivateIsRefused()
        {
            IEnvironmentRegistry registry;
            IUnityContainer container;
            var selector = CreateActiveSelector(out registry, out container);
            var service = (EnvironmentViewModelBase)Child(selector, "Service");
            // The setter is set through reflection here, while RecordingViewModel sets it from
            // inside its own class.
            typeof(ViewModelBase).GetProperty("UserCanActivate").SetValue(service, false);

            Assert.Throws<System.InvalidOperationException>(() => selector.SelectEnvironmentCommand.Execute(service));
            Assert.NotEqual(ViewModelState.Active, service.State);
            // The refused selection leaves the wait cursor disabled, whether or not it was shown
            // during the attempt.
            Assert.False(((CountingWaitCursor)container.Resolve<IWaitCursorEndpoint>()).IsWaitCursorEnabled);
        }
    }
}
