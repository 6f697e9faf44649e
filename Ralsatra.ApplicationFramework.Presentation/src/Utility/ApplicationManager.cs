using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using static Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Represents the default application controller.
    /// </summary>
    public class ApplicationManager : IApplicationManager
    {
        private readonly IUnityContainer container;
        private readonly IEventAggregator eventAggregator;
        private readonly ISessionController sessionController;

        private bool isShutdownPending;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationManager"/> class.
        /// </summary>
        /// <param name="container"><see cref="IUnityContainer"/> instance to use.</param>
        /// <param name="eventAggregator"><see cref="IEventAggregator"/> instance to use.</param>
        /// <param name="sessionController"><see cref="ISessionController"/> instance to use.</param>
        public ApplicationManager(IUnityContainer container, IEventAggregator eventAggregator, ISessionController sessionController)
        {
            this.container = container;
            this.eventAggregator = eventAggregator;
            this.sessionController = sessionController;
        }

        private void ExecuteCloseApplication(RalsatraMessageBase message, bool showConfirmationDialog)
        {
            // The pending flag stops a second close request, for example a repeated click, from
            // opening a second dialog while one is in progress.
            if (!this.isShutdownPending)
            {
                // Every early return below must clear this flag again, otherwise the application
                // could never be closed afterwards.
                this.isShutdownPending = true;
                var eventArgs = new PreviewApplicationShutdownEventArgs();
                // Subscribers may veto the shutdown by setting IsCanceled and a CancelReason on
                // the shared arguments.
                eventAggregator.GetEvent<PreviewApplicationShutdownEvent>().Publish(eventArgs);

                if (eventArgs.IsCanceled)
                {
                    this.container.Resolve<IErrorDialogViewModel>().ShowError(eventArgs.CancelReason, Labels.ExitApplication_CannotExitAtTheMoment_Header_lbl, true);
                    this.isShutdownPending = false;
                    return;
                }

                // A locked session blocks exit even when no confirmation is requested.
                if (this.sessionController.IsSessionLocked)
                {
                    this.container.Resolve<IInformationDialogViewModel>().ShowInformation(new FixedValueRalsatraMessage(Labels.ExitApplication_Session_Locked_ConfirmationDialog_Body_lbl),
                                                                                     Labels.ExitApplication_CannotExitAtTheMoment_Header_lbl, true);
                    this.isShutdownPending = false;
                    return;
                }

                var defaultMessage = new FixedValueRalsatraMessage(Labels.ExitApplication_ConfirmationDialog_Body_lbl);

                // Open modal dialogs block exit only while a session is active.
                if (this.sessionController.IsSessionActive && IsOneOrMoreModalDialogActive())
                {
                    this.container.Resolve<IInformationDialogViewModel>().ShowInformation(new FixedValueRalsatraMessage(Labels.ExitApplication_PopUp_Open_ConfirmationDialog_Body_lbl),
                                                                                     Labels.ExitApplication_CannotExitAtTheMoment_Header_lbl);
                    this.isShutdownPending = false;
                    return;
                }

                // With no confirmation requested, OK is assumed so shutdown proceeds directly.
                MessageBoxResult result = MessageBoxResult.OK;
                if (showConfirmationDialog)
                {
                    // A null message falls back to the default confirmation text.
                    result = this.container.Resolve<IConfirmationDialogViewModel>().ShowConfirmation(message ?? defaultMessage, Labels.ExitApplication_ConfirmationDialog_Header_lbl);
                }

                ExecuteApplicationShutDown(result);
            }
        }

        /// <summary>
        /// Close the application by shutting down the instance and disposing any
        /// boot strappers and containers.
        /// </summary>
        public virtual void CloseApplication()
        {
            ExecuteCloseApplication(null, true);
        }

        /// <summary>
        /// Close the application by shutting down the instance and disposing any
        /// boot strappers and containers.
        /// </summary>
        /// <param name="showConfirmationDialog">Indicates whether the confirmation dialog is shown or not.</param>
        public void CloseApplication(bool showConfirmationDialog)
        {
            ExecuteCloseApplication(null, showConfirmationDialog);
        }

        /// <summary>
        /// Close the application by shutting down the instance and disposing any
        /// boot strappers and containers.
        /// </summary>
        /// <param name="showConfirmationDialog">Indicates whether the confirmation dialog is shown or not.</param>
        /// <param name="message">A <see cref="RalsatraMessageBase"/> that is displayed in the confirmation dialog.</param>
        public void CloseApplication(bool showConfirmationDialog, RalsatraMessageBase message)
        {
            ExecuteCloseApplication(message, showConfirmationDialog);
        }

        /// <summary>
        /// Handles shut down operations.
        /// </summary>
        /// <param name="result">The DialogResult for the shut down confirmation.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "JD: All other exceptions are handled the same way.")]
        private void ExecuteApplicationShutDown(MessageBoxResult result)
        {
            if (result == MessageBoxResult.OK)
            {
                try
                {
                    // The logoff is recorded only when a session is active, and only before
                    // shutdown.
                    if (this.sessionController.IsSessionActive)
                    {
                        var userName = this.sessionController.CurrentSession.CurrentUser.UserName;
                        this.container.Resolve<IAuditTrailLogger>().LogSessionChanges(userName, new RalsatraMessage(MessageKeys.Session_Logoff_adt, userName));
                    }
                }
                catch (Exception)
                {
                    // If audit logging fails, the flag is cleared and the exception rethrown, so
                    // the application stays open and a later close can retry.
                    this.isShutdownPending = false;
                    throw;
                }

                Application.Current.Shutdown();
            }
            else
            {
                // Any result other than OK, such as Cancel, counts as the user declining and
                // leaves the application running.
                this.isShutdownPending = false;
            }
        }

        /// <summary>
        /// Gets a <see cref="List{T}"/> of dialog names that has unsaved changes since last save.
        /// </summary>
        /// <returns>List of dialog names or an empty list if no dialogs have unsaved changes.</returns>
        public List<string> GetUnsavedDialogs()
        {
            var persistenceCheckEventArgs = new PersistenceCheckEventArgs();
            // Subscribers fill the list on the shared arguments; with no subscribers the list is
            // returned as the arguments created it.
            eventAggregator.GetEvent<PersistenceCheckEvent>().Publish(persistenceCheckEventArgs);
            return persistenceCheckEventArgs.UnsavedDialogList;
        }

        /// <summary>
        /// To find whether a run is in progress or not.
        /// </summary>
        /// <returns>Indication whether a run is in progress or not.</returns>
        public bool IsRunInProgress()
        {
            var runRogressCheckEventArgs = new RunRogressCheckEventArgs();
            eventAggregator.GetEvent<RunRogressCheckEvent>().Publish(runRogressCheckEventArgs);
            return runRogressCheckEventArgs.IsRunInProgress;
        }

        private bool IsOneOrMoreModalDialogActive()
        {
            var regionManager = container.Resolve<IRegionManager>();
            const string ModalDialogRegion = "ModalDialogRegion";
            // Looking up a region that is not registered fails, so the shell must define a region
            // with this exact name.
            var activeViews = regionManager.Regions[ModalDialogRegion].ActiveViews;

            return activeViews.Count() > 0;
        }
    }
}
