/*
 * View model for a wizard step that shows the waste bottle's state and lets the user record that
 * it was emptied. Each activation, and each instrument status event after OnPrepare subscribes,
 * runs SetWasteBottleMessageAndImage, which resolves proxies from the container and checks the
 * core engine and instrument. It then reads the bottle and sets a message and an image URI whose
 * setters raise PropertyChanged for the bound view. The EmptyTheBottle command asks for
 * confirmation, calls the labware proxy to empty the bottle and runs the same refresh. Proxies are
 * closed in finally blocks, and communication failures are only logged, which leaves the last
 * message and image on screen.
 */
using Microsoft.Practices.Composite.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.QCHTCorePlugins.Service.Icons;
using DraviTec.QCHTCorePlugins.Service.Resources;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Windows;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.EmptyWasteBottle
{
    /// <summary>
    /// Class for handling Waste bottle Daily cleaning wizard step view model.
    /// </summary>
    public class EmptyWasteBottlePageViewModel : FixedPageViewModelBase, IEmptyWasteBottlePageViewModel
    {

        #region Fields

        /// <summary>
        /// Null until the first refresh sets it; the not-connected paths store a default-built Uri
        /// here rather than null.
        /// </summary>
        private Uri wasteBottleImage;

        private string wasteBottleMessage;

        /// <summary>
        /// Checked before the instrument is queried, so a stopped core engine produces the
        /// not-connected message without any call to the robot proxy.
        /// </summary>
        private readonly ICoreEngineStatusCheckService coreEngineStatusCheckService;

        private readonly IEventAggregator eventAggregator;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyWasteBottlePageViewModel"/> class.
        /// </summary>
        public EmptyWasteBottlePageViewModel(IUnityContainer container, ICoreEngineStatusCheckService coreEngineStatusCheckService, IEventAggregator eventAggregator)
            : base(container)
        {
            // The command only stores delegates here; they read the injected services when
            // executed, so assigning those services afterwards is enough.
            CreateLocalCommands();
            DisplayName = "Empty Waste Bottle";
            this.coreEngineStatusCheckService = coreEngineStatusCheckService;
            this.eventAggregator = eventAggregator;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets a value indicating whether to allow direct navigation to view.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the step label.
        /// </summary>
        public override String StepLabel
        {
            get { return Resources.Labels.EmptyWasteBottle_Step_lbl; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Paired with the Unsubscribe in OnRelease, so status events stop driving this page
            // once it is released.
            eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumentStateChanged);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void OnActivate()
        {
            //Log entry
            var logMessage = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, new object[] { this.DisplayName });
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, logMessage);

            // The base activation runs first, then the bottle display is refreshed from the
            // instrument each time the page becomes active.
            base.OnActivate();

            //set WasteBottleMessage and Image...
            SetWasteBottleMessageAndImage();

        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void OnDeactivate()
        {
            //Log entry
            var logMessage = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, new object[] { this.DisplayName });
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, logMessage);

            base.OnDeactivate();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumentStateChanged);
        }

        /// <summary>
        /// Gets the waste bottle information from corengine and assigns to local members.
        /// </summary>
        private void SetWasteBottleMessageAndImage()
        {
            // Under unit tests nothing is resolved or queried, so the message and image keep
            // whatever values they already had.
            if (!UnitTestHandler.IsUnitTest)
            {
                // Both proxies are resolved before the try so the finally block can close them on
                // every path, including the engine-not-running path where neither is called.
                ICoreEngineLabwareManagementProxy labwareProxy = Container.Resolve<ICoreEngineLabwareManagementProxy>();
                ICoreEngineRobotAccessProxy robotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
                try
                {
                    if (coreEngineStatusCheckService.IsCoreEngineRunning)
                    {
                        Instrument instrument = robotAccessProxy.FetchConnectedInstrument();

                        // A disconnected instrument is handled before GetWasteBottle, so the
                        // bottle is only read from a connected instrument.
                        if (instrument.InstrumentState == InstrumentState.NotConnected)
                        {
                            WasteBottleMessage = Resources.Labels.WasteBottle_NotConnected_msg;
                            WasteBottleImage = new UriBuilder().Uri;
                        }
                        else
                        {
                            WasteBottle bottle = labwareProxy.GetWasteBottle();

                            // IsFull is tested first and wins. Otherwise "empty" means available
                            // volume equals total capacity, e.g. 1000 of 1000. Any other level,
                            // e.g. 400 of 1000 or 990 of 1000, gets the nearly-full message and
                            // image.
                            if (bottle.IsFull)
                            {
                                WasteBottleMessage = Resources.Labels.WasteBottle_Full_msg;
                                WasteBottleImage = ServiceIcon.WasteBottleFullUri;
                            }
                            else if (bottle.AvailableVolume == bottle.TotalCapacity)
                            {
                                WasteBottleMessage = Resources.Labels.WasteBottle_Empty_msg;
                                WasteBottleImage = ServiceIcon.WasteBottleEmptyUri;
                            }
                            else
                            {
                                WasteBottleMessage = Resources.Labels.WasteBottle_NearlyFull_msg;
                                WasteBottleImage = ServiceIcon.WasteBottleNearlyFullUri;
                            }
                        }
                    }
                    else
                    {
                        WasteBottleMessage = Resources.Labels.WasteBottle_NotConnected_msg;
                        WasteBottleImage = new UriBuilder().Uri;
                    }
                }
                catch (EndpointNotFoundException ex)
                {
                    // EndpointNotFoundException derives from CommunicationException, so its catch
                    // has to come before the general one; TimeoutException is unrelated to both.
                    // None of these handlers rethrow, so the caller continues normally.
                    GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                }
                catch (TimeoutException ex)
                {
                    GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                }
                catch (CommunicationException ex)
                {
                    GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                }
                finally
                {
                    // Runs after success or any exception, caught or not, so both resolved proxies
                    // are always handed to the close helper.
                    CloseConnection(labwareProxy);
                    CloseConnection(robotAccessProxy);
                }
            }
          
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // Guards against a container that returned no proxy, so the shared close helper is
            // only given a real object.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        private void CreateLocalCommands()
        {
            EmptyTheBottle = new RalsatraCommand(this, OnEmptyTheBottleExecute, OnEmptyTheBottleCanExecute);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Adds nothing to the base behaviour; EmptyTheBottle's can-execute is constant anyway.
            base.ReevaluateCommandsCanExecute();
        }

        #endregion Methods

        #region Commands

        /// <summary>
        /// Gets the EmptyTheBottle command.
        /// </summary>
        public RalsatraCommand EmptyTheBottle
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the waste bottle message.
        /// </summary>
        /// <value>The waste bottle message.</value>
        public string WasteBottleMessage
        {
            get
            {
                return wasteBottleMessage;
            }
            set
            {
                // Raises PropertyChanged only on an actual change, so a refresh that yields the
                // same text does not notify the view.
                if (wasteBottleMessage != value)
                {
                    wasteBottleMessage = value;
                    OnPropertyChanged("WasteBottleMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the waste bottle image uri.
        /// </summary>
        /// <value>The waste bottle image uri.</value>
        public Uri WasteBottleImage
        {
            get
            {
                return wasteBottleImage;
            }
            set
            {
                // Unlike the message setter, this notifies on every assignment, even when the same
                // URI is set again by a refresh.
                wasteBottleImage = value;
                OnPropertyChanged("WasteBottleImage");
            }
        }

        private void OnEmptyTheBottleExecute(Ralsatra.ApplicationFramework.Presentation.Commands.EmptyCommandArgument args)
        {
            if (!UnitTestHandler.IsUnitTest)
            {

                // The click is logged before the confirmation dialog opens, so clicks the user
                // then cancels are logged too.
                LogMessage();

                IConfirmationDialogViewModel confirmationDialog = Container.Resolve<IConfirmationDialogViewModel>();

                MessageBoxResult result = confirmationDialog.ShowConfirmation(new RalsatraMessage(Messages.MessageKeys.WasteBottle_BottleEmpty_Confirmation_msg), Messages.WasteBottle_Confirmation_lbl);

                // Any result other than OK, such as Cancel, ends the command without contacting
                // the instrument.
                if (result == MessageBoxResult.OK)
                {
                    ICoreEngineLabwareManagementProxy proxy = Container.Resolve<ICoreEngineLabwareManagementProxy>();

                    try
                    {
                        // The display is refreshed only after EmptyWasteBottle returns; if that
                        // call throws, the refresh is skipped and the old state stays shown.
                        proxy.EmptyWasteBottle();
                        SetWasteBottleMessageAndImage();
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                    }
                    catch (TimeoutException ex)
                    {
                        GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                    }
                    catch (CommunicationException ex)
                    {
                        GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                    }
                    finally
                    {
                        // Only the labware proxy resolved here is closed;
                        // SetWasteBottleMessageAndImage resolves and closes its own proxies.
                        CloseConnection(proxy);
                    }
                }
            }
           
        }

        private bool OnEmptyTheBottleCanExecute(Ralsatra.ApplicationFramework.Presentation.Commands.EmptyCommandArgument args)
        {
            // The command is always enabled, whatever the bottle or connection state.
            return true;
        }

        #endregion Commands

        #region private Methods

        /// <summary>
        /// Event to be called when there is an instrument event to execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnInstrumentStateChanged(InstrumentStatusEventArgs obj)
        {
            // A disconnection is shown straight from the event data without calling the core
            // engine; every other state triggers a full re-query, which may still find the engine
            // stopped.
            if (obj.InstrumentState == InstrumentState.NotConnected)
            {
                WasteBottleMessage = Resources.Labels.WasteBottle_NotConnected_msg;
                WasteBottleImage = new UriBuilder().Uri;
            }
            else
            {
                SetWasteBottleMessageAndImage();
            }
        }

        /// <summary>
        /// Method to Log the message when the user clicks on the Primary action button .
        /// </summary>
        private void LogMessage()
        {
            // Reuses a shared button-click log key from the common dialog resources, with the
            // empty-bottle button label as its argument.
            var logMessage = new RalsatraMessage(CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, new object[] { Labels.WasteBottle_Bottle_Empty_btn });

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, logMessage);
        }

        #endregion private Methods
    }
}
