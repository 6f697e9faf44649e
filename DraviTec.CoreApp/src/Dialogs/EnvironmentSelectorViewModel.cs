/*
 * Lists the registered environment view models in two groups, standard and cycler, and switches
 * the active environment only after other parts of the app, asked through published events, have
 * not objected. The constructor first reads simulation mode from the monitoring proxy and then
 * loads the disclaimer. That order matters because the disclaimer is skipped in simulation mode.
 * Outside simulation, a disclaimer XML in the working directory must pass a signature check before
 * its text and color are read. A failed check ends the process. SwitchEnvironmentEvent is handled
 * only between OnActivate and OnDeactivate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.IO;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.Dialogs;
using DraviTec.CoreApp.PersistenceAccess;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using Microsoft.Practices.Composite.Events;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Configuration.Events;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;

namespace DraviTec.CoreApp.Dialogs
{
    public class EnvironmentSelectorViewModel : EnvironmentSelectorViewModelBase, IEnvironmentSelectorViewModel
    {
        #region Private member fields

        /// <summary>
        /// Environment key set either by a successful selection or by a SwitchEnvironmentEvent. It
        /// stays null until one of those happens.
        /// </summary>
        private string activeEnvironment;
        /// <summary>
        /// Stays false if the resolved proxy is null or its query throws, so in those cases the
        /// disclaimer check still runs.
        /// </summary>
        private bool simulationMode = false;
        private string disclaimerText;
        private string disclaimerTextColor;
        private ICoreEngineMonitoringProxy monitoringProxy;
        /// <summary>
        /// Resolved against the process's current working directory, not against the executable's
        /// folder.
        /// </summary>
        private const String DisclaimerfileName = "SalesDisclaimer.xml";

        #endregion

        #region Public properties
        /// <summary>
        /// SimulationMode true or false to display the testMode.
        /// </summary>
        public bool SimulationMode
        {
            get { return simulationMode; }
            set
            {
                // Raises PropertyChanged only on a real change, so bindings are not refreshed by
                // repeated equal assignments.
                if (simulationMode != value)
                {
                    simulationMode = value;
                    OnPropertyChanged("SimulationMode");
                }
            }
        }

        /// <summary>
        /// Disclaimer Text read from the *.xml created by Sales
        /// </summary>
        public string DisclaimerText
        {
            get { return disclaimerText; }
            set
            {
                if (disclaimerText != value)
                {
                    disclaimerText = value;
                    OnPropertyChanged("DisclaimerText");
                }
            }
        }

        /// <summary>
        /// The color of the disclaimer text 'from the *.xml from Sales'
        /// </summary>
        public string DisclaimerTextColor
        {
            get { return disclaimerTextColor; }
            set
            {
                if (disclaimerTextColor != value)
                {
                    disclaimerTextColor = value;
                    OnPropertyChanged("DisclaimerTextColor");
                }
            }
        }

        /// <summary>
        /// gets the relay command for environment selection
        /// </summary>
        public RalsatraParameterCommand<IEnvironmentViewModel> SelectEnvironment { get; set; }

        /// <summary>
        /// gets the standard environment ViewModels
        /// </summary>
        public IEnumerable<IEnvironmentViewModel> StandardEnvironmentsGroup { get { return GetAllRegisteredViewModels("EnvironmentRegion").Cast<IEnvironmentViewModel>().Where(viewModel => viewModel.ApplicationEnvironment.GroupName == "StandardEnvironments"); } }

        /// <summary>
        /// gets the cycler environment ViewModels, ordered by position
        /// </summary>
        public IEnumerable<IEnvironmentViewModel> CyclerEnvironmentsGroup { get { return GetAllRegisteredViewModels("EnvironmentRegion").Cast<IEnvironmentViewModel>().Where(viewModel => viewModel.ApplicationEnvironment.GroupName == "CyclerEnvironments").OrderBy(viewModel => viewModel.ApplicationEnvironment.Position); } }

        /// <summary>
        /// gets the active environment key to display the active environment name in the combobox
        /// </summary>
        public string ActiveEnvironment
        {
            get { return activeEnvironment; }
            set
            {
                if (activeEnvironment != value)
                {
                    activeEnvironment = value;
                    OnPropertyChanged("ActiveEnvironment");
                }
            }
        }
        #endregion


        #region Constructor

        public EnvironmentSelectorViewModel(IUnityContainer container, IEnvironmentRegistry environmentRegistry)
            : base(container, environmentRegistry)
        {
            DisplayName = Resources.Labels.EnvironmentSelectorViewModel_DisplayName_lbl;
            // Execution goes through the guarded SelectEnvironmentExecute, while availability is
            // taken straight from the base SelectEnvironmentCommand.
            SelectEnvironment = new RalsatraParameterCommand<IEnvironmentViewModel>(this, SelectEnvironmentExecute, SelectEnvironmentCanExecute);
            // Must run before CheckDisclaimerFile, which reads SimulationMode to decide whether to
            // load the disclaimer.
            IsSimulationMode();
            CheckDisclaimerFile();
        }
        #endregion

        #region IView implementation

        /// <seealso cref="Ralsatra.ApplicationFramework.Presentation.MVVM.ViewModelBase.OnActivate"/>
        protected override void OnActivate()
        {
            base.OnActivate();
            GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.UserInterfaceTrace, new RalsatraMessage(Resources.LogMessages.MessageKeys.OnActivate_Called_log, DisplayName));
            IEventAggregator eventAggregator = Container.Resolve<IEventAggregator>();
            // Paired with the Unsubscribe in OnDeactivate, so switch requests reach
            // OnSwitchEnvironment only while this view model is active.
            eventAggregator.GetEvent<SwitchEnvironmentEvent>().Subscribe(OnSwitchEnvironment);
        }

        /// <seealso cref="Ralsatra.ApplicationFramework.Presentation.MVVM.ViewModelBase.OnDeactivate"/>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            GetLogger().Log(RalsatraLogLevel.Verbose, RalsatraLogCategory.UserInterfaceTrace, new RalsatraMessage(Resources.LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName));
            IEventAggregator eventAggregator = Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<SwitchEnvironmentEvent>().Unsubscribe(OnSwitchEnvironment);
        }
        #endregion

        #region Base overrides

        /// <seealso cref="Ralsatra.ApplicationFramework.Presentation.Environments.EnvironmentSelectorViewModelBase.OnEnvironmentViewModelsCollectionChanged"/>
        protected override void OnEnvironmentViewModelsCollectionChanged()
        {
            // Both group properties are computed on demand, so these notifications make bindings
            // query them again after registrations change.
            OnPropertyChanged("StandardEnvironmentsGroup");
            OnPropertyChanged("CyclerEnvironmentsGroup");
        }

        /// <summary>
        /// Reads from the monitoring proxy whether the instrument runs in simulation mode
        /// </summary>
        private void IsSimulationMode()
        {
            // Kept in the field after resolving. An exception from GetIsSimulationMode is logged
            // and leaves SimulationMode at its previous value, false during construction.
            monitoringProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
            if (monitoringProxy !=null)
            {
                try
                {
                    SimulationMode = monitoringProxy.GetIsSimulationMode();
                }
                catch (Exception ex)
                {
                    GetLogger().Log(RalsatraLogCategory.UserInterfaceTrace, ex);
                }
            }
        }

        private void CheckDisclaimerFile()
        {
            string disclaimerfilePath = Path.Combine(Directory.GetCurrentDirectory(), DisclaimerfileName);
            // Both conditions are needed: in simulation mode, or when the file is absent,
            // DisclaimerText and DisclaimerTextColor stay null.
            if (!SimulationMode && File.Exists(disclaimerfilePath))
            {
                ITalritroSignerService SignerService = Container.Resolve<ITalritroSignerService>();
                // On a failed verification the error is logged, shown in the error dialog, and
                // Environment.Exit(1) then terminates the process with exit code 1, so
                // construction never completes.
                if (!SignerService.VerifySignature(disclaimerfilePath))
                {
                    GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.ExceptionLog, new RalsatraMessage(Resources.Messages.MessageKeys.SalesDisclaimerFileCorrupt_msg));

                    IErrorDialogViewModel errorViewModel = Container.Resolve<IErrorDialogViewModel>();
                    errorViewModel.ShowError(new RalsatraMessage(Resources.Messages.MessageKeys.SalesDisclaimerFileCorrupt_msg), Resources.Messages.Error);
                    Environment.Exit(1);
                }            
                else
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(disclaimerfilePath);
                    // Absolute XPath from the document root, expecting a Startup-Properties root
                    // holding Disclaimer with text and color children. InnerText joins all text
                    // beneath the matched node.
                    XmlNode disclaimerTextNode = xdoc.DocumentElement.SelectSingleNode("/Startup-Properties/Disclaimer/text");
                    DisclaimerText = disclaimerTextNode.InnerText;

                    XmlNode colorNode = xdoc.DocumentElement.SelectSingleNode("/Startup-Properties/Disclaimer/color");
                    // Stored as the raw string from the file, for the view to bind to.
                    DisclaimerTextColor = colorNode.InnerText;
                }
            }
        }

        /// <summary>
        /// Intern switch the environment key with opened environment
        /// </summary>
        private void OnSwitchEnvironment(SwitchEnvironmentArguments args)
        {
            // The environment is activated first and its key recorded afterwards, so the displayed
            // active name follows the environment actually opened.
            ActivateEnvironmentByKey(args.EnvironmentKey);
            ActiveEnvironment = args.EnvironmentKey;
        }

        /// <summary>
        /// To select the environments over the StandardEnvironmentsGroup or over the CyclerEnvironmentsGroup
        /// </summary>
        private void SelectEnvironmentExecute(IEnvironmentViewModel environmentViewModel)
        {
            // The calibration check is published unconditionally. The four deactivation checks
            // follow in order, and the first subscriber that sets its cancel flag ends the method.
            // Example: if the settings check cancels, the work table and run checks are never
            // published and the environment does not change.
            IEventAggregator eventAgregator = Container.Resolve<IEventAggregator>();
            CheckCalibrationForCurrentEnvironmentEventArgs arg = new CheckCalibrationForCurrentEnvironmentEventArgs(environmentViewModel.ApplicationEnvironment.DisplayName);
            eventAgregator.GetEvent<CheckCalibrationForCurrentEnvironmentEvent>().Publish(arg);

            //Test if the labware name changed and if you want to save the changes
            DeactivateLabwareManagerEventArguments argsLabware = new DeactivateLabwareManagerEventArguments();
            eventAgregator.GetEvent<DeactivateLabwareManagerEvent>().Publish(argsLabware);
            if (argsLabware.CancelDeactivation)
            {
                return;
            }

            //Test if the settings environment changed and if you want to save the changes
            DeactivateSettingsEventArgs argsSettings = new DeactivateSettingsEventArgs();
            eventAgregator.GetEvent<DeactivateSettingsEvent>().Publish(argsSettings);
            if (argsSettings.CancelDeactivation)
            {
                return;
            }
            
            DeactivateWorkTableCheckEventArgs argsWorkTable = new DeactivateWorkTableCheckEventArgs(false);
            eventAgregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(argsWorkTable);
            if (argsWorkTable.IsCancelWorkTablePlan)
            {
                return;
            }

            DeactivateRunCheckEventArgs arrsRunOptimize = new DeactivateRunCheckEventArgs(false);
            eventAgregator .GetEvent<DeactivateRunCheckEvent>().Publish(arrsRunOptimize);
            if (arrsRunOptimize.IsDeactivateRun)
            {
                return;
            }

            // Reached only when no check cancelled. The base command performs the switch, and the
            // key is then stored for display.
            SelectEnvironmentCommand.Execute(environmentViewModel);
            ActiveEnvironment = environmentViewModel.ApplicationEnvironment.EnvironmentKey;
        }

        private bool SelectEnvironmentCanExecute(IEnvironmentViewModel environmentViewModel)
        {
            // Availability is decided entirely by the base command. The cancellable checks run
            // only when the command executes.
            return SelectEnvironmentCommand.CanExecute(environmentViewModel);
        }
        #endregion


        /// <summary>
        /// Explicit interface implementation that exposes the base ActivateEnvironmentByKey to
        /// callers holding an IEnvironmentSelectorViewModel.
        /// </summary>
        void IEnvironmentSelectorViewModel.ActivateEnvironmentByKey(string environmentKey)
        {
            base.ActivateEnvironmentByKey(environmentKey);
        }
    }
}
