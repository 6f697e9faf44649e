/*
 * Tests the view model lifecycle from Created to Prepared to Active and back, down to Disposed.
 * RecordingViewModel logs each hook so tests can check the order of steps and that each runs once.
 * Prepare creates the view registered for the view model type, wires the view and the view model
 * to each other, and places the view in the given region; Release undoes all of that. The tests
 * also cover the Can properties, a repeated Dispose, preparing again after Release, and resolving
 * through an interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class ViewModelLifecycleTests
    {
        /// <summary>
        /// Empty interface so the container can map it to RecordingViewModel and a test can resolve
        /// through it.
        /// </summary>
        public interface IRecordingViewModel : IViewModel
        {
        }

        public class RecordingViewModel : ViewModelBase, IRecordingViewModel
        {
            public RecordingViewModel(IUnityContainer container)
                : base(container)
            {
                DisplayName = "Recording";
            }

            public List<string> Calls { get; } = new List<string>();

            /// <summary>
            /// The protected setter is reached from inside the class, so a test can deny activation
            /// without reflection.
            /// </summary>
            public void DenyActivation()
            {
                UserCanActivate = false;
            }

            protected override void OnPrepare() { Calls.Add("Prepare"); }

            protected override void OnActivate() { Calls.Add("Activate"); }

            protected override void OnDeactivate() { Calls.Add("Deactivate"); }

            protected override void OnRelease()
            {
                Calls.Add("Release");
                base.OnRelease();
            }

            protected override void OnDispose() { Calls.Add("Dispose"); }
        }

        /// <summary>
        /// Each call makes a new container and moves the service locator to it. InjectMockViewType
        /// gives RecordingViewModel a mock view so Prepare can build one.
        /// </summary>
        private static RecordingViewModel Create(out IUnityContainer container)
        {
            container = TestEnvironment.CreateContainer();
            container.InjectMockViewType<RecordingViewModel>();
            return container.Resolve<RecordingViewModel>();
        }

        [Fact]
        public void PrepareActivateDeactivateReleasePlacesAndRemovesTheWiredView()
        {
            IUnityContainer container;
            var viewModel = Create(out container);
            var regionManager = new RegionManagerMock();

            // Region "Main" is created by the mock on first use and receives the new view.
            viewModel.Prepare(regionManager, "Main");
            var view = viewModel.View;
            Assert.Equal(ViewModelState.Prepared, viewModel.State);
            Assert.IsType<ViewMock>(view);
            Assert.Same(viewModel, view.ViewModel);
            Assert.Contains(view, regionManager.Regions["Main"].Views);

            viewModel.Activate();
            Assert.True(viewModel.IsActive);
            viewModel.Deactivate();
            Assert.Equal(ViewModelState.Prepared, viewModel.State);
            // Release clears the view on both sides, removes it from the region and returns the
            // state to Created, not Disposed.
            viewModel.Release();

            Assert.Equal(ViewModelState.Created, viewModel.State);
            Assert.Null(viewModel.View);
            Assert.Null(view.ViewModel);
            Assert.Empty(regionManager.Regions["Main"].Views);
            Assert.Equal(new[] { "Prepare", "Activate", "Deactivate", "Release" }, viewModel.Calls);
        }

        [Fact]
        public void TheCanPropertiesFollowTheStateAndTheUserRight()
        {
            IUnityContainer container;
            var viewModel = Create(out container);

            Assert.True(viewModel.CanPrepare);
            Assert.False(viewModel.CanActivate);
            // Activate from Created throws instead of preparing first.
            Assert.Throws<InvalidOperationException>(() => viewModel.Activate());

            // With a null region manager the view is still created but placed in no region.
            viewModel.Prepare(null);
            Assert.False(viewModel.CanPrepare);
            Assert.True(viewModel.CanActivate);
            Assert.True(viewModel.CanRelease);
            Assert.False(viewModel.CanDeactivate);

            // In the Prepared state, denying the user right alone turns CanActivate off.
            viewModel.DenyActivation();
            Assert.False(viewModel.CanActivate);
        }

        [Fact]
        public void DisposeOfAnActiveViewModelWalksDownEveryStepOnce()
        {
            IUnityContainer container;
            var viewModel = Create(out container);
            viewModel.Prepare(null);
            viewModel.Activate();

            // Disposing an active view model walks down through Deactivate and Release before
            // Dispose. The second call adds nothing, and Prepare afterwards throws.
            viewModel.Dispose();
            viewModel.Dispose();

            Assert.Equal(ViewModelState.Disposed, viewModel.State);
            Assert.Equal(new[] { "Prepare", "Activate", "Deactivate", "Release", "Dispose" }, viewModel.Calls);
            Assert.Throws<InvalidOperationException>(() => viewModel.Prepare(null));
        }

        [Fact]
        public void ReleasedViewModelCanBePreparedAgainWithAFreshView()
        {
            IUnityContainer container;
            var viewModel = Create(out container);
            viewModel.Prepare(null);
            var firstView = viewModel.View;
            viewModel.Release();

            // Preparing again builds a new view and runs OnPrepare a second time.
            viewModel.Prepare(null);

            Assert.NotSame(firstView, viewModel.View);
            Assert.Equal(2, viewModel.Calls.Count(call => call == "Prepare"));
        }

        [Fact]
        public void ViewModelResolvedThroughItsInterfaceCreatesTheViewRegisteredForIt()
        {
            // The registrations in the order RalsatraBootstrapper.RegisterDefaultDialogs makes them.
            var container = TestEnvironment.CreateContainer();
            // The view is registered against the concrete type, yet resolving through the
            // interface still gets that view on Prepare.
            container.RegisterType<IRecordingViewModel, RecordingViewModel>();
            container.InjectAssociatedViewType<RecordingViewModel, ViewMock>();

            var viewModel = container.Resolve<IRecordingViewModel>();
            viewModel.Prepare(null);

            Assert.IsType<ViewMock>(viewModel.View);
        }
    }
}
