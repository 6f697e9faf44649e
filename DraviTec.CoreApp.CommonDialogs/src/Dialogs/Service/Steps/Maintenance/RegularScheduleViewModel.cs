/*
 * Wizard page that finds the instrument CoreEngine reports as connected and lists that
 * instrument's scheduled service tasks and its service history. If the reported serial number is
 * blank, it uses the last connected instrument instead. The lists are loaded on a background task,
 * which publishes a ServiceTaskArrivedEvent. The page subscribes to that event just before
 * starting the task and unsubscribes once it has handled it. The handler sorts and refills the two
 * observable lists, appends user roles to history entries and closes the busy dialog. The three
 * commands open the acknowledge dialog for the instrument found at activation.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;

using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;

using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.GalteLin.Services;

using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;

using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance
{
   

    public class RegularScheduleViewModel : FixedPageViewModelBase, IRegularScheduleViewModel
    {
        #region Constructor

        /// <summary>
        /// The two lists are created once here and exposed by the properties as the same instances;
        /// later loads clear and refill them rather than replacing them.
        /// </summary>
        public RegularScheduleViewModel(IUnityContainer container)
            : base(container)
        {
            scheduleServiceTask = new RalsatraObservableList<ScheduleServiceTask>();
            lastServiceTask = new RalsatraObservableList<ServiceHistory>();
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Activate overidden to fetch the connected instrument and load its service tasks
        /// </summary>
        protected override void OnActivate()
        {
            // The order of the steps below matters: errorDialog must be resolved before
            // FetchConnectedInstrument, whose failure handler uses it, and eventAggregator and
            // busyDialogService must be resolved before Initialize.
            base.OnActivate();
            errorDialog = Container.Resolve<IErrorDialogViewModel>();
            eventAggregator = Container.Resolve<IEventAggregator>();
            // The busy dialog is resolved only on the first activation and reused after that,
            // while the error dialog and event aggregator are resolved again on every activation.
            if (busyDialogService == null)
            {
                busyDialogService = Container.Resolve<IBusyDialogViewModel>();
            }
            FetchConnectedInstrument();

            // Commands are rebuilt on every activation, so they always work on the instrument just
            // fetched.
            CreateLocalCommands();

            Initialize();

            // The QLab setting maps to the DraviTec label. Any other value, including a missing
            // setting, gets the QIAcubeHT label and leaves IsDraviTec false.
            if (ConfigurationManager.AppSettings["InstrumentType"] == DraviTec.Common.Infrastructure.InstrumentType.QLab.ToString())
            {
                this.IsDraviTec = true;
                // The header is built after FetchConnectedInstrument, so it holds that
                // instrument's serial number, or an empty string when no instrument could be
                // fetched.
                this.Header = StringFormatter.Format(CultureInfo.CurrentCulture, Labels.Service_Maintenance_RegularSchedule_Header, DraviTec.CoreApp.Infrastructure.Utility.InstrumentType.DraviTec, GetSerialNumber());
            }
            else
            {
                this.Header = StringFormatter.Format(CultureInfo.CurrentCulture, Labels.Service_Maintenance_RegularSchedule_Header, DraviTec.CoreApp.Infrastructure.Utility.InstrumentType.QIAcubeHT, GetSerialNumber());
            }


        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Leaving the page while a load is still running closes the busy dialog. It is closed
            // only when it is an active ViewModelBase, which is the same check the event handler
            // makes.
            var vm = busyDialogService as ViewModelBase;
            if (vm != null && vm.IsActive)
            {
                busyDialogService.Close();
            }
        }

        #endregion Overrides

        #region Properties

        bool isDraviTec;
        public bool IsDraviTec
        {
            get
            {
                return isDraviTec;
            }
            set
            {
                if (value != isDraviTec)
                {
                    isDraviTec = value;
                    OnPropertyChanged("IsDraviTec");
                }
            }
        }

        /// <summary>
        /// LastServiceTasks which should be visible in the UI.
        /// </summary>
        public RalsatraObservableList<ServiceHistory> LastServiceTasks
        {
            get
            {
                return lastServiceTask;
            }
        }

        /// <summary>
        /// ScheduleServiceTasks which should be visible in the UI.
        /// </summary>
        public RalsatraObservableList<ScheduleServiceTask> ScheduleServiceTasks
        {
            get
            {
                return scheduleServiceTask;
            }
        }

        /// <summary>
        /// Header for UI
        /// </summary>
        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                if (value != header)
                {
                    header = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        public RalsatraParameterCommand<ScheduleServiceTask> EditScheduledTask
        {
            get;
            private set;
        }
        public RalsatraParameterCommand<ScheduleServiceTask> ViewScheduledTask
        {
            get;
            private set;
        }
        public RalsatraParameterCommand<ServiceHistory> ViewServiceTask
        {
            get;
            private set;
        }

        /// <summary>
        /// The label are used step navigation.
        /// </summary>
        public override string StepLabel { get { return Labels.RegularSchedule_StepLabel; } }

        /// <summary>
        /// Indicates whether current user is Service User or not.
        /// </summary>
        public bool IsServiceUser
        {
            // The session controller is resolved on each read and no change notification is
            // raised, so bindings see only the value read at binding time.
            get { return Container.Resolve<ISessionController>().CurrentSession.CurrentUser.IsServiceUser; }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        ///  create commands
        /// </summary>
        private void CreateLocalCommands()
        {
            // Only editing has a CanExecute check; the two view commands can always run.
            EditScheduledTask = new RalsatraParameterCommand<ScheduleServiceTask>(this, OnEditScheduledTaskExecute, OnEditScheduledTaskCanExecute);
            ViewScheduledTask = new RalsatraParameterCommand<ScheduleServiceTask>(this, OnViewScheduledTaskExecute);
            ViewServiceTask = new RalsatraParameterCommand<ServiceHistory>(this, OnViewServiceTaskExecute);
        }

        /// <summary>
        /// ReevaluateCommandsCanExecute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Adds nothing to the base re-evaluation.
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// CanNavigateDirectlyToPage
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// OnEditScheduledTaskExecute
        /// </summary>
        /// <param name="args"></param>
        private void OnEditScheduledTaskExecute(ScheduleServiceTask args)
        {
            // Passes false as the third argument, where the view command passes true. Only an OK
            // result reloads both lists through Initialize; any other result leaves them as they
            // are.
            if (Container.Resolve<IAcknowledgeServiceTaskViewModel>().ShowDialog(selectedInstrument, args, false) == MessageBoxResult.OK)
            {
                Initialize();
            }
        }

        /// <summary>
        /// OnEditScheduledTaskCanExecute
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool OnEditScheduledTaskCanExecute(ScheduleServiceTask args)
        {
            // Editing is blocked while the instrument is Busy or in Startup; every other state
            // allows it.
            var globalVariableService = Container.Resolve<IGlobalVariableService>();
            return globalVariableService.InstrumentState != InstrumentState.Busy &&
                globalVariableService.InstrumentState != InstrumentState.Startup;
        }

        /// <summary>
        /// OnViewScheduledTaskExecute
        /// </summary>
        /// <param name="args"></param>
        private void OnViewScheduledTaskExecute(ScheduleServiceTask args)
        {
            // The dialog result is ignored, so viewing never triggers a reload.
            Container.Resolve<IAcknowledgeServiceTaskViewModel>().ShowDialog(selectedInstrument, args, true);
        }

        /// <summary>
        /// OnViewServiceTaskExecute
        /// </summary>
        /// <param name="args"></param>
        private void OnViewServiceTaskExecute(ServiceHistory args)
        {
            // Uses the ServiceHistory overload, which takes no third argument.
            Container.Resolve<IAcknowledgeServiceTaskViewModel>().ShowDialog(selectedInstrument, args);
        }

        private string GetSerialNumber()
        {
            if (selectedInstrument != null)
            {
                return selectedInstrument.SerialNumber;
            }
            return string.Empty;
        }

        /// <summary>
        /// Fetches Current connected instrument from CoreEngine
        /// </summary>
        private void FetchConnectedInstrument()
        {
            var proxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                // When the serial number comes back blank, a second lookup through the calibration
                // proxy replaces the result.
                selectedInstrument = proxy.FetchConnectedInstrument();

                // In disconnected mode, CoreEngine will return a null/empty SerialNumber.
                // Therefore the last connected instrument needs to be fetched.
                if (string.IsNullOrWhiteSpace(selectedInstrument.SerialNumber))
                {
                    ICoreEngineCalibrationProxy cali_proxy = Container.Resolve<ICoreEngineCalibrationProxy>();
                    selectedInstrument = cali_proxy.FetchLastConnectedInstrument();
                }
            }
            catch (EndpointNotFoundException exception)
            {
                // Each connection failure leaves selectedInstrument null, so Initialize only
                // clears the lists and the header shows an empty serial number.
                selectedInstrument = null;
                HandleWcfException(exception, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException comException)
            {
                selectedInstrument = null;
                HandleWcfException(comException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException exception)
            {
                selectedInstrument = null;
                HandleWcfException(exception, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // The robot access proxy is closed whether the fetch succeeded or failed.
                this.CloseConnection(proxy);
            }
        }

        private void Initialize()
        {
            // With no instrument, no service call is made and the busy dialog is never shown. Both
            // lists are emptied and bindings are notified.
            if (selectedInstrument == null)
            {
                ScheduleServiceTasks.Clear();
                LastServiceTasks.Clear();
                OnPropertyChanged("ScheduleServiceTasks");
                OnPropertyChanged("LastServiceTasks");
                return;
            }
            List<ScheduleServiceTask> tempscheduleTask = null;
            List<ServiceHistory> tempLastServiceTask = null;

            // The handler is subscribed before the task starts, so it is registered before the
            // task can publish its result.
            eventAggregator.GetEvent<ServiceTaskArrivedEvent>().Subscribe(ServiceArrivedEventSubscriber);
            busyDialogService.Show(Messages.BusyDialog_Caption);
            Task.Factory.StartNew(() =>
            {
                var proxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
                try
                {
                    // If the first call throws, both lists are published as null along with the
                    // exception. If only the second call throws, the schedule list is published
                    // along with the exception, and the handler still shows it.
                    tempscheduleTask = proxy.GetScheduleServiceTask(selectedInstrument);
                    tempLastServiceTask = proxy.GetLastServiceTask(selectedInstrument);
                    eventAggregator.GetEvent<ServiceTaskArrivedEvent>().
                    Publish(new ServiceTaskArrivedEventArgs(tempscheduleTask, tempLastServiceTask, null));
                }
                catch (EndpointNotFoundException endPointNotFoundException)
                {
                    eventAggregator.GetEvent<ServiceTaskArrivedEvent>().
                    Publish(new ServiceTaskArrivedEventArgs(tempscheduleTask, tempLastServiceTask, endPointNotFoundException));
                }
                catch (CommunicationException communicationException)
                {
                    eventAggregator.GetEvent<ServiceTaskArrivedEvent>().
                                        Publish(new ServiceTaskArrivedEventArgs(tempscheduleTask, tempLastServiceTask, communicationException));
                }
                catch (TimeoutException timeoutException)
                {
                    eventAggregator.GetEvent<ServiceTaskArrivedEvent>().
                                        Publish(new ServiceTaskArrivedEventArgs(tempscheduleTask, tempLastServiceTask, timeoutException));
                }
                finally
                {
                    // The maintenance proxy is closed after the event has been published, on
                    // success or failure.
                    this.CloseConnection(proxy);
                }
            });
        }

        private void ServiceArrivedEventSubscriber(ServiceTaskArrivedEventArgs args)
        {
            // An error is reported but processing continues, so the lists are still cleared and
            // any partial data that arrived is shown.
            if (args.Exception != null)
            {
                HandleWcfException(args.Exception, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            List<ScheduleServiceTask> tempscheduleTask = args.ScheduleServiceTask;
            List<ServiceHistory> tempLastServiceTask = args.ServiceHistory;
            // Both lists are cleared even when the event carries no data, so stale entries from an
            // earlier load never remain.
            ScheduleServiceTasks.Clear();
            LastServiceTasks.Clear();

            if (tempscheduleTask != null)
            {
                // Scheduled tasks are shown newest due date first.
                tempscheduleTask = args.ScheduleServiceTask.OrderByDescending(s => s.DueDate).ToList();
                ScheduleServiceTasks.AddRange(tempscheduleTask);
            }
            if (tempLastServiceTask != null)
            {
                // History entries are shown newest acknowledge date first.
                tempLastServiceTask = args.ServiceHistory.OrderByDescending(s => s.AcknowledgeDate).ToList();
                LastServiceTasks.AddRange(tempLastServiceTask);
            }
            // Each history entry with a non-empty UserID gets that user's roles appended to the
            // UserID text, which changes the ServiceHistory object itself.
            foreach (ServiceHistory objSchedule in LastServiceTasks)
            {
                if (string.IsNullOrEmpty(objSchedule.UserID) == false)
                {
                    string roles = string.Empty;
                    var userRoles = Container.Resolve<IUserManagementService>().GetRoles(objSchedule.UserID);
                    if (userRoles.Count() > 0)
                    {
                        foreach (var role in userRoles)
                        {
                            // Roles are joined with a trailing separator. For example, roles Admin
                            // and Service give "Admin, Service, ", and the Substring below drops
                            // the last two characters to give "Admin, Service".
                            roles += role;
                            roles += ", ";
                        }

                    }
                    else
                    {
                        roles = "N/A";
                    }
                    if (!string.IsNullOrEmpty(roles))
                    {
                        objSchedule.UserID = objSchedule.UserID + StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Labels.Maintenance_UserRoles_lbl, roles.Substring(0, roles.Length - 2));
                    }
                }
            }
            // The whole-property notifications make bindings pick up the refilled lists.
            OnPropertyChanged("ScheduleServiceTasks");
            OnPropertyChanged("LastServiceTasks");
            var vm = busyDialogService as ViewModelBase;
            if (vm != null && vm.IsActive)
            {
                busyDialogService.Close();
            }
            // Unsubscribing here means the next Initialize, for example after an edit, registers
            // only one handler instead of adding a second one.
            eventAggregator.GetEvent<ServiceTaskArrivedEvent>().Unsubscribe(ServiceArrivedEventSubscriber);
        }

        /// <summary>
        /// The exception is logged under the Security category, the error dialog is shown, and the
        /// message is then logged at Error level under the Application category.
        /// </summary>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // Log error message
            this.GetLogger().Log(RalsatraLogCategory.Security, ex);

            this.errorDialog.ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);

            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, errorMessage);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // Closing is delegated to ProxyCloseConnection with this page's logger; a null proxy
            // is skipped.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        #endregion Private Methods

        #region Fields

        private RalsatraObservableList<ScheduleServiceTask> scheduleServiceTask;
        private RalsatraObservableList<ServiceHistory> lastServiceTask;
        private IErrorDialogViewModel errorDialog;
        /// <summary>
        /// Shared by the header, Initialize and all three commands; null means no instrument could
        /// be fetched.
        /// </summary>
        private Instrument selectedInstrument;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Kept across activations; shown by Initialize and closed by the event handler or by
        /// OnDeactivate.
        /// </summary>
        private IBusyDialogViewModel busyDialogService;
        private string header;
        #endregion Fields
    }
}
