using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;

using Microsoft.Practices.Composite.Regions;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Base class for all modal dialog view model buiness logics.
    /// </summary>
    public abstract class ModalDialogViewModelBase : DialogViewModelBase
    {
        private readonly IDispatcher dispatcher;
        private readonly IComponentDispatcher componentDispatcher;

        /// <summary>
        /// This holds a value only while ShowModal is inside PushFrame. OnDialogClosed uses it to
        /// end that nested loop.
        /// </summary>
        private DispatcherFrame dispatcherFrame;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModalDialogViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="dispatcher">The UI-thread dispatcher.</param>
        /// <param name="componentDispatcher">The component dispatcher.</param>
        protected ModalDialogViewModelBase(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container)
        {
            this.dispatcher = dispatcher;
            this.componentDispatcher = componentDispatcher;
        }

        /// <summary>
        /// Shows the dialog in modal mode.
        /// All user input for application-scope is blocked until the dialog has been closed.
        /// </summary>
        /// <returns>A <see cref="MessageBoxResult"/> type that is set by e.g. the close command.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "This type is handed over in PrepareViewAndNavigate.")]
        protected MessageBoxResult ShowModal()
        {
            // get references to required system-services
            var waitCursorEndpoint = Container.Resolve<IWaitCursorEndpoint>();
            var regionManager = Container.Resolve<IRegionManager>();

            // prepare the dialog view and activate the view model
            Prepare(regionManager, "ModalDialogRegion");
            // The view must be placed in the region and activated before the nested loop starts.
            // Otherwise OnDialogClosed would throw, since it requires the Active state.
            Activate();

            // The wait cursor state is saved so it can be put back exactly as it was once the
            // dialog ends.
            bool isWaitCursorEnabled = waitCursorEndpoint.IsWaitCursorEnabled;

            // The wait cursor is turned off while the dialog waits for user input.
            if (isWaitCursorEnabled)
            {
                waitCursorEndpoint.ResetWaitCursor();
            }

            try
            {
                // PushModal blocks input to the rest of the application. PushFrame then runs a
                // nested message loop that returns only when Continue is set to false.
                componentDispatcher.PushModal();
                dispatcherFrame = new DispatcherFrame();
                dispatcher.PushFrame(dispatcherFrame);
            }
            finally
            {
                // The finally block undoes the setup even if the nested loop ends with an
                // exception. It restores the wait cursor and always calls PopModal to balance
                // PushModal.
                if (isWaitCursorEnabled)
                {
                    waitCursorEndpoint.ShowWaitCursor();
                }

                componentDispatcher.PopModal();

                // deactivate and release the view model and its dependencies that were used for the modal dialog
                dispatcherFrame = null;

                // The state is checked before Deactivate and Release, so each is called only when
                // the current view model state allows it.
                if (CanDeactivate)
                {
                    Deactivate();
                }
                if (CanRelease)
                {
                    Release();
                }
            }

            // This returns the value the close command stored, or None if the dialog ended without
            // it.
            return DialogResult;
        }

        /// <inheritdoc />
        protected override void OnDialogClosed()
        {
            // Closing is allowed only while the dialog is Active, which is the state between
            // Activate and Deactivate in ShowModal. Any other call throws.
            if (State != ViewModelState.Active)
            {
                string message = StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.ModalDialogViewModelBase_InvalidCallToCloseDialogException);
                throw new InvalidOperationException(message);
            }

            // The frame is null when the dialog is not inside a running PushFrame. In that case
            // there is no loop to end.
            if (dispatcherFrame != null)
            {
                // Setting Continue to false makes PushFrame return in ShowModal, which then runs
                // its cleanup and returns DialogResult.
                dispatcherFrame.Continue = false;
            }
        }
    }
}
