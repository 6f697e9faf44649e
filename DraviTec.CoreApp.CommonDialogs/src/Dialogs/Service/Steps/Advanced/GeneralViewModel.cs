/*
 * View model for an advanced service wizard page that shows and changes the maintenance state of a
 * robot through core engine proxies. Each time the page activates it reads the UV lamp state, the
 * HEPA filter state and a usage count per axis. Its commands refresh the lid status, switch the
 * lamp or filter, unjam the P axis, home all axes, and reset one axis's usage count after the user
 * confirms. Each service call resolves a new proxy from the container, runs inside a
 * WaitCursorBlock, sends EndpointNotFound, Communication and Timeout exceptions to
 * HandleWcfException, and closes the proxy in a finally block. When
 * ConsoleCompatibility.IsTestInEngine is set, the lid, lamp, filter, load and reset paths return
 * without calling the engine, but Unjam and HomeAll do not check it. Defining CODE_ANALYSIS keeps
 * the SuppressMessage attributes below in the compiled metadata, because that attribute is
 * conditional on this symbol.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.Resources;
using static DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages;
using DraviTec.CoreApp.CommonDialogs.Utility;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// View model for advanced general step.
    /// </summary>
    public class GeneralViewModel : FixedPageViewModelBase, IGeneralViewModel
    {
        #region Fields
        /// <summary>
        /// Backing value for LidSwitchIgnore. It only changes through the setter, and the setter
        /// also sends the value to the engine.
        /// </summary>
        private bool _lidSwitchIgnore;
        /// <summary>
        /// Holds Constants.On or Constants.Off once it has been loaded or switched. It stays null
        /// until a load or switch succeeds.
        /// </summary>
        private string _uVLampState;
        /// <summary>
        /// Holds Constants.On or Constants.Off for the HEPA filter, on the same terms as the UV
        /// lamp state.
        /// </summary>
        private string _hEPAFilterState;
        /// <summary>
        /// Holds Constants.Unknown, Open or Closed as set by OnLidSwitchIgnore or
        /// ExecuteRefreshLidStatus. It stays null until one of them succeeds.
        /// </summary>
        private string _lidStatus;
        /// <summary>
        /// Null until LoadDataFromService reaches Initialize. After that it is replaced by a new
        /// dictionary on each load, keyed by the localized axis labels, so views see the new
        /// instance when AxesUsage is notified.
        /// </summary>
        private Dictionary<string, int> _axesUsage;

        #endregion Fields

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralViewModel"/> class.
        /// </summary>
        /// <param name="container">The instance of <see cref="IUnityContainer"/> through which dependency resolution can be managed.</param>
        public GeneralViewModel(IUnityContainer container)
            : base(container)
        {
            // Create local commands.
            CreateLocalCommands();

            // StepLabel returns this same label, so the page title and the wizard header step show
            // identical text.
            DisplayName = Labels.Advanced_General_lbl;
        }

        #endregion Ctor 

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether ingnore lid switch or not
        /// </summary>
        public bool LidSwitchIgnore
        {
            get
            {
                return this._lidSwitchIgnore;
            }
            set
            {
                // Assigning the current value does nothing, so no PropertyChanged is raised and no
                // SetIgnoreLidSwitch call reaches the engine.
                if (value != this._lidSwitchIgnore)
                {
                    this._lidSwitchIgnore = value;
                    // The field is updated and the UI notified before the engine call, because
                    // OnLidSwitchIgnore reads the new value back through the property.
                    base.OnPropertyChanged("LidSwitchIgnore");

                    this.OnLidSwitchIgnore();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value for  lid statuses
        /// </summary>
        public string LidStatus
        {
            get
            {
                return this._lidStatus;
            }
            set
            {
                // String inequality compares content, so setting an equal string from another
                // source raises no notification.
                if (value != this._lidStatus)
                {
                    this._lidStatus = value;
                    base.OnPropertyChanged("LidStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets UVLamp Status.
        /// </summary>
        public String UVLampState
        {
            get
            {
                return this._uVLampState;
            }
            set
            {
                if (value != this._uVLampState)
                {
                    this._uVLampState = value;
                    base.OnPropertyChanged("UVLampState");
                }

            }
        }

        /// <summary>
        /// Gets or sets HEPAFilter Status.
        /// </summary>

        public String HEPAFilterState
        {
            get
            {
                return this._hEPAFilterState;
            }
            set
            {
                if (value != this._hEPAFilterState)
                {
                    this._hEPAFilterState = value;
                    base.OnPropertyChanged("HEPAFilterState");
                }
            }
        }

        /// <summary>
        /// Read-only view of the per-axis counts. It is null until the first load reaches
        /// Initialize, and views learn of a new instance only through the AxesUsage notification
        /// raised at the end of LoadDataFromService.
        /// </summary>
        public Dictionary<string, int> AxesUsage
        {
            get
            {
                return this._axesUsage;
            }
        }

        /// <summary>
        /// Refresh Lid Status.
        /// </summary>
        public RalsatraCommand RefreshLidStatusCommand { get; private set; }

        #region Unjam

        /// <summary>
        /// Gets Command to invoke Unjam
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unjam",
            Justification = "Name of the test")]
        public RalsatraCommand UnjamCommand { get; private set; }

        #endregion
        #region homeAll

        /// <summary>
        /// Gets Command to home all axes
        /// </summary>
        public RalsatraCommand HomeAllAxisCommand { get; private set; }

        #endregion
        #region UVLamp

        /// <summary>
        /// Gets Command to invoke UVLamp
        /// </summary>
        public RalsatraParameterCommand<bool> SwitchUVLampCommand { get; private set; }

        #endregion

        #region HEPAFilter

        /// <summary>
        /// Gets Command to invoke HEPAFilter
        /// </summary>
        public RalsatraParameterCommand<bool> SwitchHEPAFilterCommand { get; private set; }

        #endregion

        #region ResetUsageCount
        /// <summary>
        /// Gets Comman to invoke ResetUsageCount
        /// </summary>
        
        public RalsatraParameterCommand<string> ResetUsageCountCommand { get; private set; }


        #endregion
        #endregion Public Properties

        #region Protected Methods
        /// <summary>
        /// Reevaluates the commands' <see cref="RalsatraCommand.CanExecute()"/> status.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // call the base method
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// A hook for derived classes to execute custom code while this view model is activating.
        /// </summary>
        protected override void OnActivate()
        {
            // call the base method
            base.OnActivate();
            // Loading on every activation means the lamp, filter and usage values are re-read each
            // time the user returns to this page.
            this.LoadDataFromService();
        }

        #endregion Protected Methods

        /// <summary>
        /// Gets a value indicating whether this wizard page can directly be navigated to by the user from the wizard's header.<br />
        /// True indicates that the user can directly navigate to this wizard page; False indicates that the user can only navigate to this page
        /// by using the wizard buttons (Back, Next, Cancel etc.).<br />
        /// Note: It is recommended that wizard pages return True as long as they don't display any actions that the user has to complete (like e.g.
        /// changing settings to a specific value or moving an axis to a certain position) to ensure direct navigation is possible.
        /// </summary>
        public override Boolean CanNavigateDirectlyToPage
        {
            get
            {
                // Always true, so the user can reach this page straight from the wizard header.
                return true;
            }
        }

        /// <summary>
        /// Gets the label that is shown in the header step item.
        /// </summary>
        public override String StepLabel
        {
            get
            {
                return Labels.Advanced_General_lbl;
            }
        }

        #region Private Methods
        /// <summary>
        ///  Invoke LidSwitch Service.
        /// </summary>
        private void OnLidSwitchIgnore()
        {
            // In test-in-engine mode the property has already changed and notified, but no engine
            // call is made and LidStatus is left as it was.
            if (ConsoleCompatibility.IsTestInEngine)
            {
                return;
            }

            // A new proxy is resolved for each call and is closed in the finally block whether or
            // not the call succeeds.
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    // Only the engine call runs while the wait cursor is shown; the cursor is
                    // released before LidStatus changes.
                    maintenanceProxy.SetIgnoreLidSwitch(this.LidSwitchIgnore);
                }

                // This runs only when SetIgnoreLidSwitch returned without throwing. It marks the
                // last Open or Closed reading as unknown until RefreshLidStatusCommand queries it
                // again.
                this.LidStatus = Constants.Unknown;
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch
                // clause must come before the general one or the code will not compile.
                // TimeoutException is separate, and any other exception type propagates to the
                // caller.
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Passing the proxy here needs an implicit conversion to ICommunicationObject, so
                // the proxy interface must inherit it.
                this.CloseConnection(maintenanceProxy);
            }
        }

        /// <summary>
        /// Skips a null proxy; otherwise closing, and logging any failure while closing, are left
        /// to ProxyCloseConnection with this view model's logger.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Handles the WCF exception.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="errorMessage">The error message.</param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // Logs the exception first, then shows the localized message in the error dialog, then
            // logs that message again at Error level.
            this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            this.Container.Resolve<IErrorDialogViewModel>().ShowError(
                errorMessage,
                Labels.ErrorDialog_HeaderName_lbl);
            this.GetLogger().Log(
                RalsatraLogLevel.Error,
                RalsatraLogCategory.Error,
                errorMessage);
        }

        /// <summary>
        /// Initialize AxesUasage Dictionary
        /// </summary>
        private void Initialize()
        {
            // Seeds a fresh dictionary with the four axis labels mapped to 0. Dictionary.Add
            // throws ArgumentException if two labels resolve to the same string, and none of the
            // catch clauses in LoadDataFromService handle that exception.
            _axesUsage = new Dictionary<string, int>();
            _axesUsage.Add(DraviTec.CoreApp.CommonDialogs.Resources.Labels.XAxis_lbl, 0);
            _axesUsage.Add(DraviTec.CoreApp.CommonDialogs.Resources.Labels.YAxis_lbl, 0);
            _axesUsage.Add(DraviTec.CoreApp.CommonDialogs.Resources.Labels.ZAxis_lbl, 0);
            _axesUsage.Add(DraviTec.CoreApp.CommonDialogs.Resources.Labels.PAxis_lbl, 0);

        }

        /// <summary>
        /// Load Data From Service AxesUsage Dictionary
        /// </summary>
        private void LoadDataFromService()
        {
            // Returning here also skips the AxesUsage notification, so in test-in-engine mode
            // AxesUsage stays null.
            if (ConsoleCompatibility.IsTestInEngine)
            {
                return;
            }

            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    // Get UVLamp and HEPAFilter state.
                    if (maintenanceProxy.IsUVLampOn())
                    {
                        // The displayed text comes from Constants rather than from the raw bool,
                        // so views bind to a string.
                        this.UVLampState = Constants.On;
                    }
                    else
                    {
                        this.UVLampState = Constants.Off;
                    }

                    if (maintenanceProxy.IsHEPAFilterOn())
                    {
                        this.HEPAFilterState = Constants.On;
                    }
                    else
                    {
                        this.HEPAFilterState = Constants.Off;
                    }

                    // Initialize runs after the lamp and filter queries. If either query throws,
                    // the previous dictionary, or null, stays in place.
                    Initialize();

                    // Indexer assignment overwrites the zero seeds; for example, if
                    // GetUsageCount(RobotAxis.XAxis) returns 120, the X label maps to 120. If a
                    // later call throws, the axes already read keep their counts and the remaining
                    // ones stay 0.
                    _axesUsage[DraviTec.CoreApp.CommonDialogs.Resources.Labels.XAxis_lbl] = maintenanceProxy.GetUsageCount(RobotAxis.XAxis);
                    _axesUsage[DraviTec.CoreApp.CommonDialogs.Resources.Labels.YAxis_lbl] = maintenanceProxy.GetUsageCount(RobotAxis.YAxis);
                    _axesUsage[DraviTec.CoreApp.CommonDialogs.Resources.Labels.ZAxis_lbl] = maintenanceProxy.GetUsageCount(RobotAxis.ZAxis);
                    _axesUsage[DraviTec.CoreApp.CommonDialogs.Resources.Labels.PAxis_lbl] = maintenanceProxy.GetUsageCount(RobotAxis.PAxis);
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // The AxesUsage notification after this block is raised even when an exception was
                // handled, so bindings re-read whatever dictionary is current.
                this.CloseConnection(maintenanceProxy);
            }
            // Get axes usage...
            this.OnPropertyChanged("AxesUsage");
        }

        #region commondAction

        #region ExecuteRefreshLidStatus

        /// <summary>
        /// Sets LidStatus to Unknown when the lid switch is ignored, and otherwise asks the robot
        /// access proxy whether the lid is open.
        /// </summary>
        private void ExecuteRefreshLidStatus(EmptyCommandArgument args)
        {
            if (ConsoleCompatibility.IsTestInEngine)
            {
                return;
            }

            // This uses the robot access proxy, not the maintenance proxy. It is resolved and then
            // closed even when LidSwitchIgnore is true and no call is made.
            var access = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    // While the switch is ignored the engine is not queried, so LidStatus remains
                    // Unknown whatever the lid's real position.
                    if (this.LidSwitchIgnore)
                    {
                        this.LidStatus = Constants.Unknown;
                    }
                    else
                    {
                        if (access.IsLidOpen())
                        {
                            this.LidStatus = Constants.Open;
                        }
                        else
                        {
                            this.LidStatus = Constants.Closed;
                        }
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                this.CloseConnection(access);
            }
        }

        #endregion ExecuteRefreshLidStatus

        #region ExecuteSwitchUVLamp

        /// <summary>
        /// A true argument switches the lamp on and false switches it off; the view supplies the
        /// bool as the command parameter.
        /// </summary>
        private void ExecuteSwitchUVLamp(Boolean args)
        {
            if (!ConsoleCompatibility.IsTestInEngine)
            {
                var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
                try
                {
                    using (var waitCursor = new WaitCursorBlock())
                    {
                        maintenanceProxy.SwitchUVLamp(args);
                    }
                    // The state is taken from the argument, not read back from the engine, and it
                    // is set only after SwitchUVLamp returns without throwing. On a handled
                    // exception the displayed state is unchanged.
                    if (args)
                    {
                        this.UVLampState = Constants.On;
                    }
                    else
                    {
                        this.UVLampState = Constants.Off;
                    }
                }
                catch (EndpointNotFoundException ex)
                {
                    this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (CommunicationException ex)
                {
                    this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException ex)
                {
                    this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    this.CloseConnection(maintenanceProxy);
                }
            }
        }

        #endregion ExecuteSwitchUVLamp

        #region ExecuteSwitchHEPAFilter

        /// <summary>
        /// Works like ExecuteSwitchUVLamp but drives the HEPA filter and HEPAFilterState.
        /// </summary>
        private void ExecuteSwitchHEPAFilter(Boolean args)
        {
            if (!ConsoleCompatibility.IsTestInEngine)
            {
                var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
                try
                {
                    using (var waitCursor = new WaitCursorBlock())
                    {
                        maintenanceProxy.SwitchHEPAFilter(args);
                    }
                    // HEPAFilterState follows the requested value, and only after SwitchHEPAFilter
                    // has returned successfully.
                    if (args)
                    {
                        this.HEPAFilterState = Constants.On;
                    }
                    else
                    {
                        this.HEPAFilterState = Constants.Off;
                    }

                }
                catch (EndpointNotFoundException ex)
                {
                    this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (CommunicationException ex)
                {
                    this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException ex)
                {
                    this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    this.CloseConnection(maintenanceProxy);
                }
            }
        }

        #endregion ExecuteSwitchHEPAFilter

        #region ExecuteUnjam

        /// <summary>
        /// Calls UnjamPAxis without checking IsTestInEngine, so the engine is contacted in every
        /// mode. Nothing on this page is refreshed afterwards.
        /// </summary>
        private void ExecuteUnjam(EmptyCommandArgument args)
        {
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    maintenanceProxy.UnjamPAxis();
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));

            }
            finally
            {
                this.CloseConnection(maintenanceProxy);
            }
        }
        #endregion ExecuteUnjam
        #region ExecuteHomeAllAxis

        /// <summary>
        /// Like ExecuteUnjam, this has no IsTestInEngine check and changes no page state. Only
        /// connection and timeout failures are reported through the error dialog.
        /// </summary>
        private void ExecuteHomeAllAxis(EmptyCommandArgument args)
        {
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    maintenanceProxy.HomeAllAxes();
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));

            }
            finally
            {
                this.CloseConnection(maintenanceProxy);
            }
        }
        #endregion ExecuteHomeAllAxis
        #region ExecuteResetUsageCount

        /// <summary>
        /// Expects one of the AxesUsage keys, which are localized axis labels, as the parameter;
        /// the key is also shown in the confirmation text.
        /// </summary>
        private void ExecuteResetUsageCount(string key)
        {
            if (ConsoleCompatibility.IsTestInEngine)
            {
                return;
            }

            //Confirma the Reset.
            if (this.Container.Resolve<IConfirmationDialogViewModel>().ShowConfirmation(
                new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.ResetUsageCount_Confimation_msg, key),
                Labels.Confirmation_lbl) == System.Windows.MessageBoxResult.Cancel)
            {
                // Only a Cancel result stops the reset. Any other result returned by the
                // confirmation dialog goes ahead.
                return;
            }

            // The proxy is resolved only after confirmation, so a cancelled reset opens no
            // connection.
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    // Equals is an ordinal string comparison. A key that matches none of X, Y or Z
                    // falls through to the P axis, so an unexpected string resets P; a null key
                    // throws NullReferenceException, which none of these catch clauses handle.
                    if (key.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.XAxis_lbl))
                    {
                        maintenanceProxy.ResetUsageCount(RobotAxis.XAxis);
                    }
                    else if (key.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.YAxis_lbl))
                    {
                        maintenanceProxy.ResetUsageCount(RobotAxis.YAxis);
                    }
                    else if (key.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.ZAxis_lbl))
                    {
                        maintenanceProxy.ResetUsageCount(RobotAxis.ZAxis);
                    }
                    else
                    {
                        maintenanceProxy.ResetUsageCount(RobotAxis.PAxis);
                    }
                }

                // The reload re-reads all counts so the view shows the reset value. It resolves,
                // handles errors for and closes its own proxy, while this method's proxy stays
                // open until its finally block runs.
                LoadDataFromService();
            }
            catch (EndpointNotFoundException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                this.CloseConnection(maintenanceProxy);
            }
        }
        #endregion ExecuteResetUsageCount

        #endregion commondAction

        /// <summary>
        /// Creates local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Commands are created in the constructor so they exist before the view binds to them.
            // Each command wraps one of the private Execute methods above.
            this.RefreshLidStatusCommand = new RalsatraCommand(this, this.ExecuteRefreshLidStatus);
            this.SwitchUVLampCommand = new RalsatraParameterCommand<Boolean>(this, this.ExecuteSwitchUVLamp);
            this.SwitchHEPAFilterCommand = new RalsatraParameterCommand<Boolean>(this, this.ExecuteSwitchHEPAFilter);
            this.UnjamCommand = new RalsatraCommand(this, this.ExecuteUnjam);
            this.HomeAllAxisCommand = new RalsatraCommand(this, this.ExecuteHomeAllAxis);
            this.ResetUsageCountCommand = new RalsatraParameterCommand<string>(this, this.ExecuteResetUsageCount);
        }

        #endregion Private Methods
    }
}
