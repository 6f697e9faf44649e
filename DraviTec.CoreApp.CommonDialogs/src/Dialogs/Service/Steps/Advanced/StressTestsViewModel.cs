/*
 * Runs the stress-test page of the service wizard. The user picks one of eight movement tests and
 * either unlimited repetition or a fixed iteration count; Start runs that test on a maintenance
 * proxy in a background task, and Stop asks the engine to stop it. Progress comes back through
 * asynchronous engine messages, which update the current iteration and end the run. The page only
 * listens to instrument, engine-status and close-request events while it is active. A set of
 * private flags decides which commands and radio buttons are enabled, and it is refreshed through
 * ReevaluateCommandsCanExecute.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Utility;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using Microsoft.Practices.Composite.Events;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// View Model class for Stress tests view
    /// </summary>
    public class StressTestsViewModel : FixedPageViewModelBase, IStressTestsViewModel
    {
        #region "Fields"
        /// <summary>
        /// Maps each test's label, which is also the key the Start logic matches on, to its details
        /// text; rebuilt by Initialize.
        /// </summary>
        private Dictionary<string, string> testNameAndDetails;
        /// <summary>
        /// Holds the chosen test; its Key decides which proxy method OnStartExecute calls.
        /// </summary>
        private KeyValuePair<string, string> selectedTest;
        /// <summary>
        /// Token of the asynchronous-message subscription, checked in OnStartExecute so the handler
        /// is not subscribed twice while it is still registered.
        /// </summary>
        private SubscriptionToken subscriptionToken;

        /// <summary>
        /// Flag to control repeat unlimited behavior.
        /// </summary>
        private bool isRepeatUnlimited;

        /// <summary>
        /// TotalIteration property.
        /// </summary>
        private int? totalIteration;

        /// <summary>
        /// CurrentIteration property.
        /// </summary>
        private int? currentIteration;

        /// <summary>
        /// Start is enabled flag
        /// </summary>
        private bool isStartEnabled;

        /// <summary>
        /// Stop is enabled flag
        /// </summary>
        private bool isStopEnabled;

        /// <summary>
        /// Radio buttons are enabled flag
        /// </summary>
        private bool isRadioButtonEnabled;

        /// <summary>
        /// Event aggregator fiels
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// This field used to store the coreEngineroxy
        /// </summary>
        private ICoreEngineMonitoringProxy coreEngineProxy;

        /// <summary>
        /// Start is in progress property
        /// </summary>
        private bool isStartProgress = false;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="StressTestsViewModel"/> class
        /// </summary>
        /// <param name="eventAggregator">CAB EventAggregator</param>
        /// <param name="container">IUnityContainer</param>
        public StressTestsViewModel(IEventAggregator eventAggregator, IUnityContainer container) : base(container)
        {
            // The commands must exist before any property setter runs, because setters call
            // ReevaluateCommandsCanExecute, which dereferences StartCommand and StopCommand.
            this.CreateLocalCommands();

            // Event handlers
            this.eventAggregator = eventAggregator;
            base.DisplayName = Ralsatra.ApplicationFramework.Internationalization.LocalizedResourceManager.Instance.GetString(CommonDialogs.Resources.Labels.Service_Advance_StressTest_Title_lbl);
        }

        #region "Getters & Setters"
        /// <summary>
        /// Gets or sets TotalIteration
        /// </summary>
        public int? TotalIteration
        {
            get
            {
                return this.totalIteration;
            }
            set
            {
                // The change check also covers null, so setting null when the value is already
                // null raises nothing.
                if (value != this.totalIteration)
                {
                    this.totalIteration = value;
                    OnPropertyChanged("TotalIteration");
                    // Reevaluating makes OnStartCanExecute run IsValidIteration again, so
                    // validation messages and the Start button follow the typed count.
                    ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>
        /// Gets or sets IsRadioButtonEnabled
        /// </summary>
        public bool IsRadioButtonEnabled
        {
            get
            {
                return this.isRadioButtonEnabled;
            }

            set
            {
                if (value != this.isRadioButtonEnabled)
                {
                    this.isRadioButtonEnabled = value;
                    OnPropertyChanged("IsRadioButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets CurrentIteration
        /// </summary>
        public int? CurrentIteration
        {
            get
            {
                return this.currentIteration;
            }
            set
            {
                if (value != this.currentIteration)
                {
                    this.currentIteration = value;
                    OnPropertyChanged("CurrentIteration");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsRepeatUnlimited
        /// </summary>
        public bool IsRepeatUnlimited
        {
            get
            {
                return this.isRepeatUnlimited;
            }
            set
            {
                if (value != this.isRepeatUnlimited)
                {
                    this.isRepeatUnlimited = value;
                    OnPropertyChanged("IsRepeatUnlimited");
                    // Any switch of the mode clears the count, so after switching to a fixed count
                    // the user must enter a new one before validation passes.
                    this.TotalIteration = null;
                    ReevaluateCommandsCanExecute();
                }
            }
        }
      
        /// <summary>
        /// Gets TestNameAndDetails
        /// </summary>
        public Dictionary<string, string> TestNameAndDetails
        {
            get
            {
                return testNameAndDetails;
            }
        }

        /// <summary>
        /// Gets or sets SelectedTest
        /// </summary>
        public KeyValuePair<string, string> SelectedTest
        {
            get
            {
                return selectedTest;
            }
            set
            {
                // Only the keys are compared, so a pair with the same label but different details
                // is ignored and raises no notification.
                if (value.Key != selectedTest.Key)
                {
                    selectedTest = value;
                    OnPropertyChanged("SelectedTest");
                }
            }
        }

        /// <summary>
        /// Gets or sets StartCommand
        /// </summary>
        public RalsatraCommand StartCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets StopCommand
        /// </summary>        
        public RalsatraCommand StopCommand
        {
            get;
            private set;
        }
        #endregion

        #region "FixedPageViewModel methods"
        /// <summary>
        /// OnPrepare method
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Rebuilds the test list and resets the selection and the repeat mode each time the
            // page is prepared.
            this.Initialize();
        }

        /// <summary>
        /// This Method is called when the pages is shown
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
             // Subscriptions are made on activation and removed in OnDeactivate, so handlers only
             // run while the page is shown.
             this.SubscribeEvents();
        }

        /// <summary>
        /// Initialize StressTest
        /// </summary>
        private void Initialize()
        {
            this.testNameAndDetails = new Dictionary<string, string>();
            // Dictionary.Add throws if two labels resolve to the same text, so the eight labels
            // must stay distinct.
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton1_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton1_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton2_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton2_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton3_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton3_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton4_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton4_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton5_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton5_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton6_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton6_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton7_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton7_Details_lbl);
            this.testNameAndDetails.Add(CommonDialogs.Resources.Labels.Movement_RadioButton8_lbl, CommonDialogs.Resources.Labels.Movement_RadioButton8_Details_lbl);
            
            // Selects the first test by default; FirstOrDefault finds it because that key was
            // added just above.
            this.SelectedTest = this.testNameAndDetails.Where(s => s.Key == CommonDialogs.Resources.Labels.Movement_RadioButton1_lbl).FirstOrDefault();
            // The setter also clears TotalIteration and reevaluates the commands.
            this.IsRepeatUnlimited = true;
            // Raised explicitly because the setter raises nothing when IsRepeatUnlimited was
            // already true, as it is when Initialize runs again after a status event.
            this.OnPropertyChanged("IsRepeatUnlimited");
            this.CurrentIteration = null;
            // Reuses the end-of-test reset to enable Start and the radio buttons, disable Stop and
            // release the exclusive display.
            this.TestEnded();
        }

        /// <summary>
        /// This Method is uses to subscribe events
        /// </summary>
        public void SubscribeEvents()
        {
            try
            {
                this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumentStatusChanged);
                this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineStatusChanged);
                this.eventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(this.OnApplicationClose);

                // A proxy that is missing or not in the Opened state is replaced with a fresh one
                // from the container; an open one is reused.
                if (this.coreEngineProxy == null || coreEngineProxy.State != CommunicationState.Opened)
                {
                    this.coreEngineProxy = this.Container.Resolve<ICoreEngineMonitoringProxy>();
                }

                // Asks the engine for Service-class messages, which carry the iteration and
                // test-ended notices handled in OnCoreEngineAsynchronousMessage.
                this.coreEngineProxy.Subscribe(MessageClass.Service);
            }
            catch (EndpointNotFoundException epnfException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, epnfException);
            }
            catch (CommunicationException commException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, commException);
            }
            catch (TimeoutException timeoutException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, timeoutException);
            }
        }

        /// <summary>
        /// OnDeactivate method
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();      
            this.UnsubscribeEvents();
        }

        /// <summary>
        /// This Method is uses to unsubscribe events
        /// </summary>
        public void UnsubscribeEvents()
        {
            try
            {
                this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStatusChanged);
                this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusChanged);
                this.eventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(this.OnApplicationClose);
                // Stops the Service-class messages on the proxy kept by SubscribeEvents.
                this.coreEngineProxy.Unsubscribe(MessageClass.Service);
            }
            catch (EndpointNotFoundException epnfException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, epnfException);
            }
            catch (CommunicationException commException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, commException);
            }
            catch (TimeoutException timeoutException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, timeoutException);
            }
        }

        /// <summary>
        /// Does not allow to close the Application when the test is in execution.
        /// </summary>
        /// <param name="args">Cannot Close Application event Args</param>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            // Blocks closing the application from Start until TestEnded clears the flag.
            args.CannotClose = this.isStartProgress;
        }
        #endregion

        #region "ViewModelBase abstract methods"
        /// <summary>
        /// Creates the locally used commands
        /// </summary>
        private void CreateLocalCommands()
        {
            this.StartCommand = new RalsatraCommand(this, this.OnStartExecute, this.OnStartCanExecute);
            this.StopCommand = new RalsatraCommand(this, this.OnStopExecute, this.OnStopCanExecute);
        }

        /// <summary>
        /// Re-evaluates commands CanExecute state
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // Raising CanExecuteChanged makes the command query OnStartCanExecute and
            // OnStopCanExecute again, and these read the private enable flags.
            this.StartCommand.RaiseCanExecuteChanged();
            this.StopCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Determines whether validation is active for this ViewModel.
        /// </summary>
        /// <returns>True if the validation is active.</returns>
        protected override bool IsValidationActive()
        {
            return true;
        }     
        #endregion

        #region Instrument Status & Error Handling
        /// <summary>
        /// This method handles instrument events
        /// </summary>
        /// <param name="args">InstrumentStatusEventArgs</param>
        private void OnInstrumentStatusChanged(InstrumentStatusEventArgs args)
        {
            // While the instrument is busy, acquiring or in error, the radio buttons are locked
            // and Stop is flagged as enabled so a running test can be stopped.
            if (args.InstrumentState == InstrumentState.Busy ||
                args.InstrumentState == InstrumentState.Acquiring ||
                args.InstrumentState == InstrumentState.Error)
            {
                this.isStopEnabled = true;
                this.IsRadioButtonEnabled = false;
            }
            else
            {
                // Any other state runs the full Initialize, which also resets the selected test,
                // the repeat mode and the iteration count.
                this.InitialaizeDefaultValue();
            }
        }

        /// <summary>
        /// Handles events to indicate CoreEngine status changed
        /// </summary>
        /// <param name="args">CoreEngineStatusCheckEventArgs event args</param>
        private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
        {
            // An engine that is not running locks the radio buttons the same way as a busy
            // instrument.
            if (!args.IsCoreEngineRunning)
            {
                this.isStopEnabled = true;
                this.IsRadioButtonEnabled = false;
            }
            else
            {
                // A running engine triggers the same full reset as an idle instrument status.
                this.InitialaizeDefaultValue();
            }
        }

        /// <summary>
        /// This Method is uses to set default values
        /// </summary>
        private void InitialaizeDefaultValue()
        {
            this.Initialize();
        }

        /// <summary>
        /// Validate Iteration count
        /// </summary>
        /// <returns>True if Iteration validation passed</returns>
        private bool IsValidIteration()
        {
            ValidationResults validationResults = new ValidationResults();

            // A count is only checked in fixed-count mode; with unlimited repetition the result
            // set stays empty and validation passes.
            if (!this.IsRepeatUnlimited)
            {
                // An empty box gives the "empty" message; for example a count of 0 or -3 fails the
                // next check instead and gives the "positive" message, while 1 or more passes.
                if (this.TotalIteration == null)
                {
                    validationResults.AddResult(new ValidationResult(new RalsatraMessage(CommonDialogs.Resources.Messages.MessageKeys.Advance_StressTest_Iteration_Empty_msg), this, "TotalIteration", string.Empty, null));
                }
                else if (this.TotalIteration.Value < 1)
                {
                    validationResults.AddResult(new ValidationResult(new RalsatraMessage(CommonDialogs.Resources.Messages.MessageKeys.Advance_StressTest_Iteration_Positive_msg), this, "TotalIteration", string.Empty, null));
                }
            }

            // The results are passed on even when empty, so messages from an earlier check can be
            // replaced.
            this.SetExternalValidationResult(this, validationResults);

            return validationResults.Count == 0;
           
        }

        /// <summary>
        /// On Start Async Test called
        /// </summary>
        /// <param name="args">CoreEngineAsynchronousMessageEventArguments like completed or aborted</param>
        private void OnCoreEngineAsynchronousMessage(CoreEngineAsynchronousMessageEventArguments args)
        {
            // Only Service-class messages are acted on; the current-iteration message carries the
            // iteration number as its first parameter.
            if (args.Message.MessageClass == MessageClass.Service && args.Message.Message.MessageId == Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Service_CurrentIteration.Id)
            {
                int iteration;

                // A parameter such as "7" sets CurrentIteration to 7; text that does not parse
                // leaves the displayed value as it was.
                if (int.TryParse(args.Message.Message.MessageParameters[0].ToString(), out iteration))
                {
                    this.CurrentIteration = iteration;
                    
                }
            }
            else if (args.Message.MessageClass == MessageClass.Service && args.Message.Message.MessageId == Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Service_TestEnded.Id)
            {
                // The end of a run is taken from this message; nothing in OnStartExecute resets
                // the page when the proxy call returns.
                this.TestEnded();
            }
        }
        #endregion

        /// <summary>
        /// On Start Test called
        /// </summary>
        /// <param name="args">EmptyCommandArgument</param>
        private void OnStartExecute(EmptyCommandArgument args)
        {
            // Unlimited repetition is sent to the engine as -1; otherwise the count is sent, so a
            // count of 25 is passed as 25. Value is read without a null check, which relies on
            // OnStartCanExecute having passed IsValidIteration.
            int iteration = this.IsRepeatUnlimited ? -1 : this.TotalIteration.Value;
            this.isStartEnabled = false;
            this.isStopEnabled = true;
            this.IsRadioButtonEnabled = false;
            // The counter starts at 1 and is then overwritten by the engine's current-iteration
            // messages.
            this.CurrentIteration = 1;
            this.ReevaluateCommandsCanExecute();
            // From here until TestEnded, OnApplicationClose refuses application close requests.
            this.isStartProgress = true;
            // Turns the exclusive display on; TestEnded turns it off again.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));

            // The proxy call runs on a worker thread so the view stays responsive while the test
            // runs.
            Task.Factory.StartNew(() =>
            {
                ICoreEngineMaintenanceProxy proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

                try
                {
                    // Subscribes only when no token exists or the event no longer holds it, as
                    // after TestEnded unsubscribed the handler.
                    if (this.subscriptionToken == null || !this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Contains(subscriptionToken))
                    {
                        this.subscriptionToken = this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(this.OnCoreEngineAsynchronousMessage);
                    }

                    // The selected label decides which of the eight proxy methods runs; a key
                    // matching none of them calls nothing, yet the proxy is still closed.
                    if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton1_lbl)
                    {
                        proxy.RectangleStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton2_lbl)
                    {
                        proxy.RandomStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton3_lbl)
                    {
                        proxy.LossOfStepsStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton4_lbl)
                    {
                        proxy.RectangleTinyStepsStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton5_lbl)
                    {
                        proxy.CycleAllAxesStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton6_lbl)
                    {
                        proxy.CycleAllAxesNewStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton7_lbl)
                    {
                        proxy.PickupTipsStressTest(iteration);
                    }
                    else if (this.SelectedTest.Key == CommonDialogs.Resources.Labels.Movement_RadioButton8_lbl)
                    {
                        proxy.CyclePAxisStressTest(iteration);
                    }
                }
                catch (EndpointNotFoundException epnfException)
                {
                    // Each connection failure shows the same error and, through
                    // HandleWcfException, ends the run in the UI.
                    this.HandleWcfException(epnfException, new RalsatraMessage(CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (CommunicationException commException)
                {
                    this.HandleWcfException(commException, new RalsatraMessage(CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException timeoutException)
                {
                    this.HandleWcfException(timeoutException, new RalsatraMessage(CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    // The maintenance proxy is closed whether the call succeeded or failed.
                    this.CloseConnection(proxy);
                }
            });
        }

        /// <summary>
        /// Resets the page to idle: closing is allowed again, Start and the radio buttons are
        /// enabled, Stop is disabled, the progress handler is removed and the exclusive display is
        /// released. Called at the end of Initialize, on the test-ended message and after a
        /// connection error.
        /// </summary>
        private void TestEnded()
        {
            this.isStartProgress = false;
            this.isStartEnabled = true;
            this.isStopEnabled = false;
            this.IsRadioButtonEnabled = true;
            // Unsubscribing by delegate leaves subscriptionToken set, which is why OnStartExecute
            // checks it with Contains before reusing it.
            this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.OnCoreEngineAsynchronousMessage);
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// StopCommand called on event of On_Click of Stop button
        /// </summary>
        /// <param name="args">EmptyCommandArgument</param>
        private void OnStopExecute(EmptyCommandArgument args)
        {
            // Only Stop is disabled here; Start stays disabled and closing stays blocked until the
            // engine's test-ended message runs TestEnded.
            this.isStopEnabled = false;
            this.IsRadioButtonEnabled = true;
            this.ReevaluateCommandsCanExecute();
            ICoreEngineMaintenanceProxy proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                // This call runs on the caller's thread, not on a background task as Start does.
                proxy.StopTest();
            }
            catch (EndpointNotFoundException epnfException)
            {
                this.HandleWcfException(epnfException, new RalsatraMessage(CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException commException)
            {
                this.HandleWcfException(commException, new RalsatraMessage(CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeoutException)
            {
                this.HandleWcfException(timeoutException, new RalsatraMessage(CommonDialogs.Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                this.CloseConnection(proxy);
            }
        }

        /// <summary>
        /// StartCommand enabled status
        /// </summary>
        /// <param name="args">EmptyCommandArgument</param>
        /// <returns>True if Start enabled</returns>
        private bool OnStartCanExecute(EmptyCommandArgument args)
        {
            // The && short-circuits, so while a test runs the iteration is not validated again and
            // its messages are not refreshed.
            return this.isStartEnabled && this.IsValidIteration();
        }

        /// <summary>
        /// StopCommand enabled status
        /// </summary>
        /// <param name="args">EmptyCommandArgument</param>
        /// <returns>True if Stop enabled</returns>
        private bool OnStopCanExecute(EmptyCommandArgument args)
        {
            return this.isStopEnabled;
        }

        /// <summary>
        /// This method close the connection.
        /// </summary>
        /// <param name="proxy">Communication Object</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "xy: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped; otherwise closing and its logging are handed to
            // ProxyCloseConnection.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }           
        }

        /// <summary>
        /// Error handling function. This function first logs the exception and raises user dialog.
        /// </summary>
        /// <param name="ex">Exception object</param>
        /// <param name="errorMessage">Message string</param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            //// Log exception
            this.GetLogger().Log(RalsatraLogCategory.Debug, ex);
            // Exceptions arrive on the Start worker thread, so the dialog and the state reset are
            // marshalled to the UI dispatcher; Invoke waits until they finish.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                this.Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, CommonDialogs.Resources.Labels.ErrorDialog_HeaderName_lbl);
                // Ends the run so Start, the radio buttons and application close are available
                // again after a failed call.
                this.TestEnded();

            }));
           
            //// Logging is done on Information so that we don't see the dialog also twice - user already informed about error, so we need to log information only
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Exception, errorMessage);
        }
        #region IWizardPageViewModel Specifics

        /// <summary>
        /// Gets a value indicating whether it's allowed to navigate directly to this page
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // The page can be reached directly without going through earlier wizard steps.
                return true;
            }
        }
        /// <summary>
        /// Returns the label which will be displayed in the progression
        /// </summary>
        public override string StepLabel
        {
            get
            {
                // The label is looked up on each read, in the current language of the resource
                // manager.
                return Ralsatra.ApplicationFramework.Internationalization.LocalizedResourceManager.Instance.GetString(CommonDialogs.Resources.Labels.ServiceProgressionDescripiton_lbl);
            }
        }

        #endregion
    }
}
