/*
 * Hosts the experiment tabs of the experiment environment and reacts to aggregator events that
 * create, open, reopen, run and close experiments. Opening a file or template deserializes an
 * Experiment from XML, while a new experiment starts empty; in every case the plugin-specific
 * IExperimentViewModel is resolved by plugin key, a load event carries the experiment to it, the
 * view model is added as a tab, and the new tab count and an environment switch are published. The
 * experiment field holds the most recently loaded experiment and is also updated by the run-start
 * and file-validation handlers. Subscriptions come in pairs: OnPrepare and OnRelease cover
 * creation, opening and run events, while OnActivate and OnDeactivate cover recent-menu and
 * instrument-state events. Every add path first checks the eight-tab limit, open paths check for
 * files already open in a tab, and closing the last tab returns to the Home environment.
 */
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.Events;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Home.Services;
using DraviTec.CoreApp.Controls.TabControl;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Experiments;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.CoreApp.Resources;
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using ICommunicationObject = System.ServiceModel.ICommunicationObject;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;
using ExperimentStatus = DraviTec.CoreApp.ObjectModel.DataType.ExperimentStatus;

namespace DraviTec.CoreApp.Dialogs.Environments.Experiments
{

    /// <summary>
    /// Provides state and behavior for the Experiments environment tab.
    /// </summary>
    public class ExperimentsEnvironmentTabViewModel : FlexibleTabControlViewModelBase, IExperimentsEnvironmentTabViewModel
    {
        /// <summary>
        /// Open-dialog filters for experiment files, chosen by the "InstrumentType" app setting:
        /// DraviTec uses the Gen pattern and QIAcubeHT the other one.
        /// </summary>
        private const string GenExpExtension = "*.qsmgx";
        private const string QiaCubeHTExpExtension = "*.qpmx";

        /// <summary>
        /// Template filters follow the same split as the experiment filters: the Gen pattern is
        /// used when the InstrumentType setting matches the first value checked, the QiaCubeHT
        /// pattern when it matches the second, and no dialog is shown for any other value.
        /// </summary>
        private const string GenTempExtension = "*.qsmgt";
        private const string QiaCubeHTTempExtension = "*.qpmt";

        /// <summary>
        /// Upper bound checked by IsMaximumNumberOfExperimentsReached with a greater-or-equal test:
        /// with 7 tabs one more may open, and at 8 every add path stops before any dialog or
        /// deserialization.
        /// </summary>
        private const int MaxNoOfTabsForExperiment = 8;

        #region Fields

        /// <summary>
        /// Container
        /// </summary>
        private readonly IUnityContainer container;

        private List<IExperimentViewModel> pendingViewModels;

        /// <summary>
        /// XmlSerialization service is used to serialize and de serialize experiment objects
        /// </summary>
        private IXmlSerializationService xmlSerializationService;

        /// <summary>
        /// Above attribute is used to subscribe for events for establishing communication with other viewmodel
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Keeps track of the most recently used template path
        /// </summary>
        private IMostRecentlyUsedService mostRecentlyUsedService;

        /// <summary>
        /// Experiment Object
        /// </summary>
        private Experiment experiment;

        /// <summary>
        /// Backing field of ExperimentPath; RunStarted sets it to the running experiment's name,
        /// and OpenRunningExperiment compares each tab's file path with it to find the tab to bring
        /// forward.
        /// </summary>
        private string experimentPath;
        /// <summary>
        /// Refreshed from the user details service on each OpenExperiment call; its ExperimentPath
        /// is the folder the open dialog starts in, and it is overwritten with the folder of the
        /// file the user picks.
        /// </summary>
        private UserFavorites userFavorites;

        /// <summary>
        /// Kept as a field rather than a local, so when the InstrumentType setting matches neither
        /// value, DefaultTemplatePath falls back to whatever directory an earlier call found.
        /// </summary>
        private StandardDirectory experimentFileStandardDirectory;
        private readonly IUserExpDetails userExpDetailsService;
        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="ExperimentsEnvironmentTabViewModel" /> class.
        /// </summary>
        ///
        /// <param name="container">
        /// The Unity container.
        /// </param>
        /// <param name="xmlSerializationService">
        /// The Xml Serializer.
        /// </param>
        /// <param name="eventAggregator">
        /// The Event Aggregator.
        /// </param>
        /// <param name="mostRecentlyUsedService">
        /// The Most Recently Used Service.
        /// </param>
        public ExperimentsEnvironmentTabViewModel(IUnityContainer container, IXmlSerializationService xmlSerializationService, IEventAggregator eventAggregator, IMostRecentlyUsedService mostRecentlyUsedService, IUserExpDetails userExpDetailsService)
            : base(container, RegionNames.ExperimentsEnvironmentTabViewRegion)
        {
            // Commands are built first, so OpenExperimentCommand already exists when construction
            // ends and the view binds to it.
            CreateLocalCommands();
            DisplayName = Labels.DisplayName_ExperimentEnvironmentViewModel_lbl;

            pendingViewModels = new List<IExperimentViewModel>();
            this.container = container;
            this.xmlSerializationService = xmlSerializationService;
            this.eventAggregator = eventAggregator;
            this.mostRecentlyUsedService = mostRecentlyUsedService;
            this.userExpDetailsService = userExpDetailsService;
        }

        #region Lifecycle Methods

 

        /// <summary>
        /// Sets an event to get invoked during prepare life cycle.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            //-----------------------------------------------------------------------------
            // Subscribing to events only accessible during prepare life cycle stage.
            // Subscription should be done only once the object has been created
            // because in unlikely event, that the page would be closed before
            // creation of object, the application would crash because the event is
            // triggered upon application exit which will attempt to access a
            // non-existent object i.e. the events are queued and are triggered upon
            // exit
            //-----------------------------------------------------------------------------

            eventAggregator.GetEvent<ExperimentValidEvent>().Subscribe(OnCloseApplication);
            eventAggregator.GetEvent<CreateNewExperimentEvent>().Subscribe(OnCreateNewExperiment);

            eventAggregator.GetEvent<CreateExperimentFromTemplateEvent>().Subscribe(OnCreateExperimentFromTemplate);

            eventAggregator.GetEvent<OpenExperimentEvent>().Subscribe(OnOpenExperiment);

            eventAggregator.GetEvent<RunStartedEvent>().Subscribe(RunStarted);
                       
            eventAggregator.GetEvent<AlreadyOpenedExpEvent>().Subscribe(OnExpAlreadyOpened);

            // Each subscription made here has a matching Unsubscribe in OnRelease; a handler added
            // to one list must be added to the other, or it stays subscribed after release.
            eventAggregator.GetEvent<RunningExperimentOnInstrumentEvent>().Subscribe(OpenRunningExperiment);
        }

        /// <summary>
        /// Sets an event to get invoked during acquire life cycle.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Activation and deactivation are logged under the user category with the display
            // name, so the log shows when the experiment environment gained or lost focus.
            var activatedMessage = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, activatedMessage);

            // These two recent-menu handlers are live only between OnActivate and OnDeactivate, so
            // recent-menu requests reach this view model only while the experiment environment is
            // active.
            eventAggregator.GetEvent<OpenOtherExpFromRecentEvent>().Subscribe(OpenOtherRecentExp);
            eventAggregator.GetEvent<OpenExpFromRecentContextMenuEvent>().Subscribe(OnOpenExpFromRecentContextMenu);

            //Update menu
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));

            // Instrument-state changes are handled only while active; ChangeInstrumentState acts
            // only when exactly one tab is open.
            eventAggregator.GetEvent<ChangeInstrumentStateForSingleExperiment>().Subscribe(this.ChangeInstrumentState);
        }

        /// <summary>
        /// Sets an event to get invoked during release life cycle.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            var deactivatedMessage = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, deactivatedMessage);

            // Mirrors OnActivate: the same three handlers are removed, and the menu is told the
            // current tab count again.
            eventAggregator.GetEvent<OpenOtherExpFromRecentEvent>().Unsubscribe(OpenOtherRecentExp);
            eventAggregator.GetEvent<OpenExpFromRecentContextMenuEvent>().Unsubscribe(OnOpenExpFromRecentContextMenu);

            //Update menu
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));
            
            eventAggregator.GetEvent<ChangeInstrumentStateForSingleExperiment>().Unsubscribe(this.ChangeInstrumentState);
        }
        #endregion

        /// <summary>
        /// Experiment Environment OnRelease
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            // Removes the seven handlers added in OnPrepare; keep this list in step with that one.
            eventAggregator.GetEvent<OpenExperimentEvent>().Unsubscribe(OnOpenExperiment);

            eventAggregator.GetEvent<CreateNewExperimentEvent>().Unsubscribe(OnCreateNewExperiment);

            eventAggregator.GetEvent<CreateExperimentFromTemplateEvent>().Unsubscribe(OnCreateExperimentFromTemplate);

            eventAggregator.GetEvent<RunStartedEvent>().Unsubscribe(RunStarted);

            eventAggregator.GetEvent<AlreadyOpenedExpEvent>().Unsubscribe(OnExpAlreadyOpened);

            eventAggregator.GetEvent<ExperimentValidEvent>().Unsubscribe(OnCloseApplication);

            eventAggregator.GetEvent<RunningExperimentOnInstrumentEvent>().Unsubscribe(OpenRunningExperiment);
        }


        #region Public Properties

        public string ExperimentPath
        {
            get { return experimentPath; }
            set
            {
                // PropertyChanged is raised only on a real change, so setting the same
                // running-experiment name twice does not notify bindings.
                if (experimentPath != value)
                {
                    experimentPath = value;
                    OnPropertyChanged("ExperimentPath");
                }
            }
        }

        /// <summary>
        ///  Command to open experiments 
        /// </summary>
        public RalsatraCommand OpenExperimentCommand { get; private set; }

        #endregion Public Properties

        /// <summary>
        /// Marks the most recently loaded experiment with the status from the run event and stores
        /// the running experiment's name, which OpenRunningExperiment later matches against the
        /// tabs' file paths.
        /// </summary>
        private void RunStarted(RunStartedEventArguments args)
        {
            experiment.ExperimentStatus = args.Status;
            ExperimentPath = args.RunningExperimentName;
        }

        /// <summary>
        /// Answers a query from other components: when the path is already open in a tab, that tab
        /// is selected, the user is told, and the flag on the shared event args reports it back to
        /// the publisher.
        /// </summary>
        private void OnExpAlreadyOpened(AlreadyOpenedExpEventArgs args)
        {
            if (ExperimentRunning(args.Path))
            {
                ShowMessageForExperimentRunning();
                args.IsExpAlreadyOpened = true;
            }
        }

        #region New Experiment 

        /// <summary>
        /// This method exec with NewMenu
        /// </summary>
        /// <param name="args"></param>
        private void OnCreateNewExperiment(CreateNewExperimentEventArgs args)
        {

            // Checking Number of experiments can not be more than 8
            if (IsMaximumNumberOfExperimentsReached())
            {
                return;
            }
            // The plugin manager picks the experiment view model type for the plugin key in the
            // request, so each plugin supplies its own tab content.
            IExperimentViewModel viewModel = Container.Resolve<IPluginManager>().Resolve<IExperimentViewModel>(args.PluginKey);

            // A new, empty experiment replaces the shared experiment field; only its plugin key is
            // filled before it is handed to the plugin through the load event.
            experiment = new Experiment();
            experiment.PluginKey = (AppPluginKey)args.PluginKey;

            LoadExperimentEventArgs loadEventArgs = new LoadExperimentEventArgs(experiment, args.Path);

            // The kit name is copied only when given, so an empty or null kit name leaves the load
            // arguments at their default.
            if (!string.IsNullOrEmpty(args.KitName))
            {
                loadEventArgs.KitName = args.KitName;
            }

            // The load event goes out after the plugin view model is resolved and before it is
            // added as a tab; the tab count published below therefore already includes the new
            // tab.
            eventAggregator.GetEvent<LoadExperimentEvent>().Publish(loadEventArgs);
            FlexibleAddChildViewModel(viewModel);

            // Switchenvironment to Experiment Environment 
            eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Experiment));

            //Open experiment to menu
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));
        }
        #endregion

        #region Create Experiment from Template
        /// <summary>
        /// Event gets triggered when user querries for creating new experiment from template.
        /// </summary>
        /// <param name="args"> The event argument object.</param>
        private void OnCreateExperimentFromTemplate(CreateExperimentFromTemplateEventArgs args)
        {
            // Checking Number of experiments can not be more than 8
            if (IsMaximumNumberOfExperimentsReached())
            {
                return;
            }

            // Filled either from the dialog selection or from the request, and used for
            // deserialization in step 3 unless the request already carries an experiment.
            string templatePath = string.Empty;
            try
            {
                // Step 1: Letting the user select a template when no path is given
                if (string.IsNullOrEmpty(args.Path))
                {
                    IExtendedOpenFileDialogViewModel fileDialogViewModel = container.Resolve<IExtendedOpenFileDialogViewModel>();
                    IFileOptionsViewModel fileDialogExtensionViewModel = Container.Resolve<IFileOptionsViewModel>();
                    // While the dialog is open, the selected file is checked by
                    // ValidateOpenExperimentFromTemplate, which rejects it by setting IsPathValid
                    // to false; the finally block removes the handler on every exit, including
                    // cancel.
                    eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(ValidateOpenExperimentFromTemplate);
                    // Stays None when the InstrumentType setting matches neither value, because no
                    // dialog is shown; the method then takes the cancel branch and returns.
                    MessageBoxResult result = MessageBoxResult.None;


                    // With no remembered template path the dialog starts in the plugin's standard
                    // experiment directory from DefaultTemplatePath, which may be empty; otherwise
                    // it starts at the remembered path.
                    if (mostRecentlyUsedService.RecentlyLoadedTemplatePath == null)
                    {
                        if (ConfigurationManager.AppSettings["InstrumentType"] == "DraviTec")
                        {
                            result = fileDialogViewModel.ShowDialog(Labels.ExperimentTemplateOpenDialog_Headline_lbl, DefaultTemplatePath(), GenTempExtension,
                            fileDialogExtensionViewModel);
                        }
                        else if (ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
                        {
                            result = fileDialogViewModel.ShowDialog(Labels.ExperimentTemplateOpenDialog_Headline_lbl, DefaultTemplatePath(), QiaCubeHTTempExtension,
                            fileDialogExtensionViewModel);
                        }
                    }
                    else
                    {
                        if (ConfigurationManager.AppSettings["InstrumentType"] == "DraviTec")
                        {
                            result = fileDialogViewModel.ShowDialog(Labels.ExperimentTemplateOpenDialog_Headline_lbl, mostRecentlyUsedService.RecentlyLoadedTemplatePath, GenTempExtension,
                            fileDialogExtensionViewModel);
                        }
                        else if(ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
                        {
                            result = fileDialogViewModel.ShowDialog(Labels.ExperimentTemplateOpenDialog_Headline_lbl, mostRecentlyUsedService.RecentlyLoadedTemplatePath, QiaCubeHTTempExtension,
                            fileDialogExtensionViewModel);
                        }
                    }


                    if (result == MessageBoxResult.OK)
                    {
                        templatePath = fileDialogViewModel.SelectedPath;
                        // A selection starting with a backslash, as a UNC share path does, is
                        // loaded but not remembered; any other selection is stored as a full file
                        // path, unlike OpenExperiment, which remembers only the folder.
                        if (!templatePath.StartsWith(@"\", StringComparison.CurrentCulture))
                        {
                            mostRecentlyUsedService.RecentlyLoadedTemplatePath = templatePath;
                        }
                    }
                    else
                    {
                        // Cancel or any result other than OK ends the request; no tab is added and
                        // the finally block still unsubscribes the validator.
                        return;
                    }
                }
                // Step 2: Using the given path
                else
                {
                    // A path given in the request skips the dialog, so the validation handler
                    // never runs for it and only step 3 catches a bad file.
                    templatePath = args.Path;
                }


                // Step 3: Deserializing into experiment Object
                try
                {
                    // A supplied experiment is reused only when both it and its AssayBase are set;
                    // a supplied experiment without an AssayBase is ignored and the template file
                    // is read instead.
                    if (args.Experiment == null || args.Experiment.AssayBase == null)
                    {
                        experiment = xmlSerializationService.Deserialize<Experiment>(templatePath, false);
                        // The load event is published with an empty path rather than templatePath,
                        // so the new experiment is not opened as the template file itself.
                        IExperimentViewModel viewmodel = Container.Resolve<IPluginManager>().Resolve<IExperimentViewModel>(experiment.PluginKey as AppPluginKey);

                        //Resending event  LoadExperimentFromTemplateEvent as soon as Plugin is loaded
                        eventAggregator.GetEvent<LoadExperimentFromTemplateEvent>().Publish(new LoadExperimentFromTemplateEventArgs(experiment, string.Empty));

                        FlexibleAddChildViewModel(viewmodel);
                    }
                    else
                    {
                        // The supplied experiment becomes the shared experiment field, matching
                        // what the file branch does with the deserialized one.
                        experiment = args.Experiment;
                        IExperimentViewModel viewmodel = Container.Resolve<IPluginManager>().Resolve<IExperimentViewModel>(args.Experiment.PluginKey as AppPluginKey);

                        //Resending event  LoadExperimentFromTemplateEvent as soon as Plugin is loaded
                        eventAggregator.GetEvent<LoadExperimentFromTemplateEvent>().Publish(new LoadExperimentFromTemplateEventArgs(args.Experiment, string.Empty));

                        FlexibleAddChildViewModel(viewmodel);
                    }

                    //Update menu
                    eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));

                    // Switchenvironment to Experiment Environment 
                    eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Experiment));
                }
                catch (RalsatraException exception)
                {
                    // A failed deserialization or plugin load is logged, shown as an
                    // invalid-document error and logged again as a message; no tab is added and
                    // the environment is not switched.
                    GetLogger().Log(RalsatraLogCategory.User, exception);

                    var errorMessage = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_ResourceInavalid_Document_msg);
                    IErrorDialogViewModel dialogViewModelError = Container.Resolve<IErrorDialogViewModel>();
                    dialogViewModelError.ShowError(errorMessage, Messages.Error);
                    GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, errorMessage);
                }
            }
            finally
            {
                eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(ValidateOpenExperimentFromTemplate);
            }
        }

        /// <summary>
        /// Finds the experiment-file directory from user settings: the first plugin that is
        /// available in the Experiment environment and belongs to the configured instrument
        /// supplies the settings service, and its ExperimentFile entry is used when that folder
        /// exists on disk, otherwise an empty string is returned.
        /// </summary>
        private string DefaultTemplatePath()
        {
            IPluginManager pluginManager = Container.Resolve<IPluginManager>();

            if(ConfigurationManager.AppSettings["InstrumentType"] == "DraviTec")
            {
                // A plugin without an AvailableInEnvironments list is excluded, so the Any test
                // never runs on null.
                var module = Container.Resolve<IPluginManager>()
                                .ApplicationPlugins
                                .Where(c =>
                                {
                                    if (c.AvailableInEnvironments != null)
                                    {
                                        return c.AvailableInEnvironments
                                                .Any(d => d == PluginAppEnviMappingKey.Experiment) &&
                                                c.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.DraviTec;
                                    }
                                    return false;
                                })
                                .ToList();

                // Only the first matching plugin is consulted; with several experiment plugins for
                // one instrument, its settings alone decide the folder.
                var settings = pluginManager.Resolve<IUserSettingService>(module.FirstOrDefault().PluginKey as AppPluginKey)
                        .FetchUserSettings(InstrumentType.DraviTec);

                experimentFileStandardDirectory = settings.StandardDirectoryList
            .Where(d => d.DirectoryType == ObjectModel.Settings.User.DirectoryType.ExperimentFile).FirstOrDefault();
            }

            if (ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
            {
                var module = Container.Resolve<IPluginManager>()
                                .ApplicationPlugins
                                .Where(c =>
                                {
                                    if (c.AvailableInEnvironments != null)
                                    {
                                        return c.AvailableInEnvironments
                                                .Any(d => d == PluginAppEnviMappingKey.Experiment) &&
                                                c.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT;
                                    }
                                    return false;
                                })
                                .ToList();

                var settings = pluginManager.Resolve<IUserSettingService>(module.FirstOrDefault().PluginKey as AppPluginKey)
                        .FetchUserSettings(InstrumentType.QIAcubeHT);

                experimentFileStandardDirectory = settings.StandardDirectoryList
            .Where(d => d.DirectoryType == ObjectModel.Settings.User.DirectoryType.ExperimentFile).FirstOrDefault();
            }

            // A configured folder that has since been deleted is treated like no folder, giving an
            // empty start path instead of a missing directory.
            if (experimentFileStandardDirectory != null && Directory.Exists(experimentFileStandardDirectory.DirectoryPath))
            {
                return experimentFileStandardDirectory.DirectoryPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs while the template dialog is open; a failed check leaves the dialog with
        /// IsPathValid false and shows an error, except that persistence failures are rethrown to
        /// the caller.
        /// </summary>
        private void ValidateOpenExperimentFromTemplate(ValidateFileDialogSelectedPathEventArgs args)
        {
            try
            {
                CheckExperimentValid(args);
            }
            catch (XmlSerializationServiceException exception)
            {
                GetLogger().Log(RalsatraLogCategory.System, exception);
                HandleFileSaveError(args, new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_ResourceInavalid_Document_msg),
                    Messages.Error);
            }
            catch (RalsatraException exception)
            {
                GetLogger().Log(RalsatraLogCategory.System, exception);
                // A RalsatraException that is or wraps a PersistenceException is rethrown
                // unchanged after logging, instead of being turned into a save-failed dialog.
                if (exception.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    throw;
                }

                // Any other framework error is shown as a save-failed message and marks the
                // selection invalid.
                HandleFileSaveError(args, new RalsatraMessage(ErrorMessages.MessageKeys.Experiment_SaveFailed_msg),
                    Messages.Error);
            }
        }

        /// <summary>
        /// Deserializing the file doubles as the validity check; on success it also replaces the
        /// shared experiment field, and on a missing file it shows a not-found error and rejects
        /// the selection.
        /// </summary>
        private void CheckExperimentValid(ValidateFileDialogSelectedPathEventArgs args)
        {
            // To check whether the selected file is valid or not
            if (!string.IsNullOrEmpty(args.Path) && File.Exists(args.Path))
            {
                experiment = xmlSerializationService.Deserialize<Experiment>(args.Path, false);
            }
            else
            {
                var fileNotFoundException = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_File_NotFound_msg);
                IErrorDialogViewModel dialogViewModelError = container.Resolve<IErrorDialogViewModel>();
                dialogViewModelError.ShowError(fileNotFoundException, Messages.Error);
                GetLogger().Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, fileNotFoundException);
                // Setting IsPathValid to false is how the handler rejects the selection; no
                // exception is thrown for a missing file.
                args.IsPathValid = false;
            }
        }

        /// <summary>
        /// Checks whether experiment shown in window is running or not.
        /// </summary>
        /// <param name="path">The path of experiment.</param>
        /// <returns></returns>
        private bool ExperimentRunning(string path)
        {
            // A null or empty path never matches, so new experiments without a file path are not
            // treated as already open.
            if (string.IsNullOrEmpty(path))
                return false;

            // Every tab in the experiment region is scanned, and each is treated as an
            // IExperimentViewModel.
            var viewModels = GetAllRegisteredViewModels(RegionNames.ExperimentsEnvironmentTabViewRegion);

            foreach (IViewModel viewModel in viewModels)
            {
                // Paths are compared after ToUpperInvariant, so a tab with C:\Exp\A.qsmgx matches
                // a request for c:\exp\a.QSMGX; tabs without a FilePath are skipped.
                var model = viewModel as IExperimentViewModel;

                // Check if experiment is already loaded 
                if (model.FilePath != null && model.FilePath.ToUpperInvariant() == path.ToUpperInvariant())
                {
                    // Only an activatable tab is selected and moved to the front of the recent
                    // list; a matching tab that cannot activate still counts as open.
                    if (model.CanActivate)
                    {
                        // Selecting the tab through the base command and then activating the most
                        // recently active child brings the matched experiment to the front.
                        base.SelectedTabChangedCommand.Execute(model);
                        base.ActivateMostRecentlyActiveChildViewModel();

                        // This event is published in ExperimentPlan viewmodel when the experiment is saved.
                        // When trying to open already opened experiment this event must be raised to bring
                        // experiment path as the first element of list of MostRecentlyUsedFileId collection.
                        eventAggregator.GetEvent<AddExperimentToRecentEvent>()
                            .Publish(new AddExperimentToRecentEventArgs(path));
                    }

                    // True means the path is open in some tab, whether or not that tab could be
                    // activated.
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region  Open Experiment

        /// <summary>
        /// The region starts empty; experiment tabs are added only through
        /// FlexibleAddChildViewModel when an experiment is created or opened.
        /// </summary>
        protected override void RegisterChildViewModels()
        {
            base.AddEmptyRegion(RegionNames.ExperimentsEnvironmentTabViewRegion);
        }


        /// <summary>
        /// This method open file dialog box to the user for selecting the experiment to open
        /// </summary>
        private void OpenExperiment()
        {
            // The finally block removes ValidateOpenExperiment on every exit, including the early
            // return at the tab limit, where it was never added.
            try
            {
                // Checking Number of experiments can not be more than 8
                if (IsMaximumNumberOfExperimentsReached())
                {
                    return;
                }


                IExtendedOpenFileDialogViewModel fileDialogViewModel = container.Resolve<IExtendedOpenFileDialogViewModel>();
                IFileOptionsViewModel fileDialogExtensionViewModel = container.Resolve<IFileOptionsViewModel>();

                // Favorites are read again on every call, so the dialog starts in the folder saved
                // by the most recent open.
                userFavorites = userExpDetailsService.GetCurrentUserFavorites();

                // The actual load happens in ValidateOpenExperiment while the dialog validates the
                // selection; this method only shows the dialog and remembers the folder.
                eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(ValidateOpenExperiment);

                // When the InstrumentType setting matches neither value, no dialog is shown and
                // nothing is opened.
                if (ConfigurationManager.AppSettings["InstrumentType"] == "DraviTec")
                {
                    if (fileDialogViewModel.ShowDialog(Labels.ExperimentOpenDialog_Headline_lbl, userFavorites.ExperimentPath, GenExpExtension,
                        fileDialogExtensionViewModel) == MessageBoxResult.OK)
                    {
                        string selectedPath = fileDialogViewModel.SelectedPath;
                        if (!selectedPath.StartsWith(@"\", StringComparison.CurrentCulture))
                        {
                            // Only the folder is stored, for example C:\Data for
                            // C:\Data\Run1.qsmgx; a selection starting with a backslash leaves the
                            // stored folder unchanged.
                            userFavorites.ExperimentPath = Path.GetDirectoryName(selectedPath);
                        }
                    }
                }
                else
                {
                    if (ConfigurationManager.AppSettings["InstrumentType"] == "QIAcubeHT")
                    {
                        if (fileDialogViewModel.ShowDialog(Labels.ExperimentOpenDialog_Headline_lbl, userFavorites.ExperimentPath, QiaCubeHTExpExtension,
                        fileDialogExtensionViewModel) == MessageBoxResult.OK)
                        {
                            string selectedPath = fileDialogViewModel.SelectedPath;
                            if (!selectedPath.StartsWith(@"\", StringComparison.CurrentCulture))
                            {
                                userFavorites.ExperimentPath = Path.GetDirectoryName(selectedPath);
                            }
                        }
                    }
                }                
            }
            finally
            {
                eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(ValidateOpenExperiment);
            }
        }

        /// <summary>
        /// Validates and loads the file picked in the open dialog: a file already open in a tab is
        /// brought forward instead of loaded twice, a readable file is loaded into a new tab, and
        /// missing or unreadable files are rejected through IsPathValid.
        /// </summary>
        private void ValidateOpenExperiment(ValidateFileDialogSelectedPathEventArgs args)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(args.Path) && File.Exists(args.Path))
                {
                    //Check that whether experiment is already open or not
                    if (ExperimentRunning(args.Path))
                    {
                        // The user is told the file is already open, the view switches to the
                        // experiment environment, and the selection is not marked invalid.
                        ShowMessageForExperimentRunning();
                        eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Experiment));
                        return;
                    }

                    // Deserialization errors thrown inside the load are handled by the catch
                    // clauses below.
                    LoadExperimentAndSwitchEnvironment(args.Path);
                }
                else
                {
                    var fileNotFoundException = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_File_NotFound_msg);
                    IErrorDialogViewModel dialogViewModelError = container.Resolve<IErrorDialogViewModel>();
                    dialogViewModelError.ShowError(fileNotFoundException, Messages.Error);
                    GetLogger().Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, fileNotFoundException);
                    // A missing file shows a not-found error, is logged as a warning, and keeps
                    // the selection invalid.
                    args.IsPathValid = false;
                }
            }
            catch (XmlSerializationServiceException exception)
            {
                // The serializer exception is handled before the general RalsatraException clause
                // and is reported as an invalid document.
                GetLogger().Log(RalsatraLogCategory.System, exception);
                HandleFileSaveError(args, new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_ResourceInavalid_Document_msg),
                    Messages.Error);
            }
            catch (RalsatraException exception)
            {
                GetLogger().Log(RalsatraLogCategory.System, exception);
                // As in the template validator, persistence failures are logged and rethrown;
                // other framework errors become a save-failed message.
                if (exception.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    throw;
                }

                HandleFileSaveError(args, new RalsatraMessage(ErrorMessages.MessageKeys.Experiment_SaveFailed_msg),
                    Messages.Error);
            }
        }

        /// <summary>
        /// Shared error path of the two validators: rejects the selection, shows the message with
        /// the given caption, and falls back to Home only when no tab is open.
        /// </summary>
        private void HandleFileSaveError(ValidateFileDialogSelectedPathEventArgs args, RalsatraMessageBase message, string caption)
        {
            args.IsPathValid = false;
            IErrorDialogViewModel dialogViewModelError = Container.Resolve<IErrorDialogViewModel>();
            dialogViewModelError.ShowError(message, caption);
            SwitchEnvironmentToHome();
        }

        /// <summary>
        /// Loads the experiment.
        /// </summary>
        /// <param name="path">The path of experiment.</param>
        private void LoadExperimentAndSwitchEnvironment(string path)
        {
            // The deserialized experiment replaces the shared experiment field before its plugin
            // view model is resolved from the stored plugin key.
            experiment = xmlSerializationService.Deserialize<Experiment>(path, false);

            IExperimentViewModel viewModel = Container.Resolve<IPluginManager>().Resolve<IExperimentViewModel>(experiment.PluginKey as AppPluginKey);

            // The load event carries the real file path, unlike the template flow, which sends an
            // empty path.
            eventAggregator.GetEvent<LoadExperimentEvent>().Publish(new LoadExperimentEventArgs(experiment, path));

            FlexibleAddChildViewModel(viewModel);

            // Update Recent menue
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));
            // The path is added to the recent list only after the tab exists and the tab count has
            // been published.
            eventAggregator.GetEvent<AddExperimentToRecentEvent>().Publish(new AddExperimentToRecentEventArgs(path));

            // Switchenvironment to Experiment Environment 
            eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Experiment));
        }
        #endregion

        #region Open Experiment from recent context menu
        /// <summary>
        /// Opens a file chosen from the recent-files context menu: checks the tab limit, rejects
        /// missing files, brings an already open file forward, and otherwise loads it the same way
        /// as LoadExperimentAndSwitchEnvironment, without that method's final switch to the
        /// experiment environment.
        /// </summary>
        private void OnOpenExpFromRecentContextMenu(OpenExpFromRecentContextMenuEventArgs args)
        {
            //Maximum 8 Experiments only
            if (IsMaximumNumberOfExperimentsReached())
            {
                return;
            }

            // A missing or blank path shows a not-found error; there is no dialog here, so nothing
            // is marked invalid.
            if (!string.IsNullOrWhiteSpace(args.Path) && File.Exists(args.Path))
            {

                //Check that whether experiment is already open or not
                if (ExperimentRunning(args.Path))
                {
                    ShowMessageForExperimentRunning();
                    eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Experiment));
                    return;
                }

                // Deserializing into experiment Object
                try
                {
                    // Reading the file and resolving the plugin both happen inside the try, so a
                    // failure in either is handled by the catch below.
                    experiment = xmlSerializationService.Deserialize<Experiment>(args.Path, false);
                    IExperimentViewModel viewModel = Container.Resolve<IPluginManager>().Resolve<IExperimentViewModel>(experiment.PluginKey as AppPluginKey);

                    eventAggregator.GetEvent<LoadExperimentEvent>().Publish(new LoadExperimentEventArgs(experiment, args.Path));

                    FlexibleAddChildViewModel(viewModel);

                    //Update menu
                    eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));

                    //Update recent menu
                    eventAggregator.GetEvent<AddExperimentToRecentEvent>().Publish(new AddExperimentToRecentEventArgs(args.Path));
                }
                catch (RalsatraException exception)
                {
                    var dialogViewModelError = container.Resolve<IErrorDialogViewModel>();
                    var errorMessage = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_ResourceInavalid_Document_msg);
                    dialogViewModelError.ShowError(errorMessage, Messages.Error);
                    GetLogger().Log(RalsatraLogCategory.User, exception);
                    GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, errorMessage);
                    // On failure this always switches to Home, even when other tabs are open,
                    // unlike HandleFileSaveError, which switches only when none are.
                    eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Home));
                }
            }
            else
            {
                var fileNotFoundException = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_File_NotFound_msg);
                var dialogViewModelError1 = container.Resolve<IErrorDialogViewModel>();

                dialogViewModelError1.ShowError(fileNotFoundException, Messages.Error);
                GetLogger().Log(RalsatraLogLevel.Warning, RalsatraLogCategory.User, fileNotFoundException);
            }
        }
        #endregion


        /// <summary>
        /// Both event handlers ignore their arguments and run the same dialog-based open flow as
        /// the command.
        /// </summary>
        private void OnOpenExperiment(OpenExperimentEventArgs args)
        {
            OpenExperiment();
        }


        private void OpenOtherRecentExp(OpenOtherExpFromRecentEventArgs args)
        {
            OpenExperiment();
        }

        /// <summary>
        /// Returns true and informs the user once TabCount reaches 8, and also switches to the
        /// experiment environment so the open tabs are visible; callers return without doing
        /// anything else when it is true.
        /// </summary>
        private bool IsMaximumNumberOfExperimentsReached()
        {
            if (TabCount >= MaxNoOfTabsForExperiment)
            {
                var message = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironmentTabViewModel_TooManyTabs_msg);
                var dialogViewModel = Container.Resolve<IInformationDialogViewModel>();
                dialogViewModel.ShowInformation(message, Labels.Information_lbl);
                GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
                // Switchenvironment to Experiment Environment 
                eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Experiment));

                return true;
            }

            return false;
        }

        /// <summary>
        /// If no tab is there it will switch to Home environment
        /// </summary>
        private void SwitchEnvironmentToHome()
        {
            // Only an empty environment is left: with any tab still open, nothing happens.
            if (TabCount == 0)
            {
                // Forgetting the most recently active view models before switching to Home means
                // the next activation does not try to restore a closed tab.
                ForgetAllMostRecentlyActiveViewModels();
                eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Home));
            }
        }

        /// <summary>
        /// Closing goes through four checks in order: the work-table plan check and the run check
        /// can each veto the close through their event args, a running experiment is refused with
        /// an error, and unsaved changes need an OK from the user; only then does the base class
        /// close the tab.
        /// </summary>
        public override void CloseTab(IViewModel viewModel)
        {
            IExperimentViewModel exp = viewModel as IExperimentViewModel;
            // Other components veto through the shared args object: IsCancelWorkTablePlan here,
            // and IsDeactivateRun in the next check.
            DeactivateWorkTableCheckEventArgs args1 = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(args1);
            if (args1.IsCancelWorkTablePlan)
                return;

            DeactivateRunCheckEventArgs args = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(args);
            if (args.IsDeactivateRun)
                return;

            // A running experiment cannot be closed; the user sees an error and the menu is not
            // updated.
            if (exp.ExperimentStatus == ExperimentStatus.Running)
            {
                var message = new RalsatraMessage(ErrorMessages.MessageKeys.ExperimentStartedRun_msg);
                var dialogViewModel = Container.Resolve<IErrorDialogViewModel>();
                dialogViewModel.ShowError(message, Messages.Error);
                return;
            }

            if (exp.HasUnsavedChanges)
            {
                var message = new RalsatraMessage(Messages.MessageKeys.Experiment_UnSave_msg);
                var dialogViewModel = Container.Resolve<IConfirmationDialogViewModel>();

                var resultDialog = dialogViewModel.ShowConfirmation(message, Labels.Confirmation_lbl);

                // Any answer other than OK keeps the tab; the menu update below still runs and
                // reports the unchanged count.
                if (resultDialog == MessageBoxResult.OK)
                {
                    base.CloseTab(viewModel);
                }
            }
            else
            {
                base.CloseTab(viewModel);
            }

            //Update menu
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Publish(new OpenCloseExperimentEventArgs(TabCount));
            // Closing the last tab clears the most recently active view models and returns to
            // Home, the same steps as SwitchEnvironmentToHome.
            if (TabCount == 0)
            {
                ForgetAllMostRecentlyActiveViewModels();
                eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(PluginAppEnviMappingKey.Home));
            }
        }

        /// <summary>
        /// Runs when OpenExperimentCommand executes: logs the click, then gives the work-table and
        /// run checks a chance to cancel before showing the open dialog.
        /// </summary>
        public void OnOpenExperimentCommandExecute(EmptyCommandArgument argument)
        {
            var goToEnvMessage = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.Menu_OpenExperiment_lbl);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, goToEnvMessage);

            // The same two veto checks as CloseTab, so opening an experiment can be blocked by an
            // active work-table plan or run.
            DeactivateWorkTableCheckEventArgs args1 = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(args1);
            if (args1.IsCancelWorkTablePlan)
                return;

            DeactivateRunCheckEventArgs args = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(args);
            if (args.IsDeactivateRun)
                return;

            OpenExperiment();
        }

        /// <summary>
        /// Creates the commands represented by the view model.
        /// </summary>
        private void CreateLocalCommands()
        {
            // The command executes OnOpenExperimentCommandExecute; this view model is passed as
            // the command's owner.
            OpenExperimentCommand = new RalsatraCommand(this, OnOpenExperimentCommandExecute);
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Shared information dialog for a file that is already open in a tab, also logged as an
        /// info message.
        /// </summary>
        private void ShowMessageForExperimentRunning()
        {
            var message = new RalsatraMessage(Messages.MessageKeys.ExperimentEnvironment_File_Opened_InTab_msg);
            var dialogViewModel = Container.Resolve<IInformationDialogViewModel>();
            dialogViewModel.ShowInformation(message, Labels.Information_lbl);
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
        }

        #region ApplicationExit
        /// <summary>
        /// This event get triggered when user tries to close the application .
        /// </summary>
        /// <param name="args">The event argument object.</param>
        private void OnCloseApplication(ExperimentValidEventArgs args)
        {
            // Step 1: Getting all registered ViewModels to find the open experiment
            var viewModels = GetAllRegisteredViewModels(RegionNames.ExperimentsEnvironmentTabViewRegion);
            // Holds the display name for each experiment during the scan: the file name, or a
            // NewExperiment name for an unsaved new one.
            var path = "Filename";
            List<string> unsavedExperiment = new List<string>();

            // ...Working table validation 
            DeactivateWorkTableCheckEventArgs args3 = new DeactivateWorkTableCheckEventArgs(false, true);
            // The second flag marks this as an application-exit check; a returned exit message is
            // passed on to the caller and the unsaved-experiment scan is skipped.
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(args3);
            if (args3.ConfirmApplicationExitMessage != null)
            {
                args.CloseApplicationMessage = args3.ConfirmApplicationExitMessage;
                return;
            }

            // Step 2: Getting the exp file path from each view model viz., name of experiment
            foreach (IViewModel viewModel in viewModels)
            {
                var experimentViewModel = viewModel as IExperimentViewModel;

                if (experimentViewModel.FilePath != null)
                {
                    // The file name is everything after the last backslash: C:\Data\Run1.qsmgx
                    // gives Run1.qsmgx, and a path without a backslash is kept whole because
                    // LastIndexOf gives -1 and the substring starts at 0.
                    path = experimentViewModel.FilePath.Substring(experimentViewModel.FilePath.LastIndexOf('\\') + 1);
                }
                else
                {
                    // A new experiment without a file is named NewExperiment_ followed by the
                    // current date as month_day_year in the current culture.
                    path = "NewExperiment_" + DateTime.Now.ToString("MM_dd_yyyy", System.Globalization.CultureInfo.CurrentCulture);
                }

                if (experimentViewModel.HasUnsavedChanges)
                {
                    unsavedExperiment.Add(path);
                }
            }

            // Step 3: If unsaved experiment is found then report the experiment environment
            // as having unsaved data.
            if (unsavedExperiment.Count > 0)
            {
                // Only whether any experiment is unsaved is reported: the Experiment key is added
                // once, however many tabs are unsaved, and the collected names are not passed on.
                args.UnsavedDialogList.Add(PluginAppEnviMappingKey.Experiment);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Brings forward every activatable tab whose file path matches, case-insensitively, the
        /// running experiment name stored by RunStarted, then resets the instrument state if the
        /// instrument is in the Run state.
        /// </summary>
        private void OpenRunningExperiment(RunningExperimentOnInstrumentEventArgs args)
        {
            var viewModels = GetAllRegisteredViewModels(RegionNames.ExperimentsEnvironmentTabViewRegion);
            foreach (IViewModel viewModel in viewModels)
            {
                // Nothing matches until RunStarted has set ExperimentPath, because a null
                // ExperimentPath skips every tab.
                var model = viewModel as IExperimentViewModel;

                // Check if experiment is already loaded 
                if (model.FilePath != null && ExperimentPath != null && model.FilePath.ToUpperInvariant() == ExperimentPath.ToUpperInvariant() && model.CanActivate)
                {
                    base.SelectedTabChangedCommand.Execute(model);
                    base.ActivateMostRecentlyActiveChildViewModel();
                    SetInstrumentState();
                }
            }
        }

        private void SetInstrumentState()
        {
            var globalVariableService = Container.Resolve<IGlobalVariableService>();
            // The reset is requested only when the global instrument state is Run.
            if(globalVariableService.InstrumentState == InstrumentState.Run)
            {
                ResetInstrumentState();
            }
        }

        private void ResetInstrumentState()
        {
            // The robot access proxy is resolved per call, and the finally block closes it whether
            // the call succeeds or fails.
            var service = Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                service.ResetInstrumentState();
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // EndpointNotFoundException derives from CommunicationException, so it must stay
                // in the first catch; these communication and timeout errors are logged and not
                // shown to the user, and any other exception propagates after the connection is
                // closed.
                GetLogger().Log(RalsatraLogCategory.System, endpointNotFoundException);
            }
            catch (CommunicationException commuicationException)
            {
                GetLogger().Log(RalsatraLogCategory.System, commuicationException);
            }
            catch (TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.System, timeoutException);
            }
            finally
            {
                CloseConnection(service);
            }
        }

        /// <summary>
        /// Close connection with the service.
        /// </summary>
        ///
        /// <param name="proxy"> The proxy.</param>
        private void CloseConnection(ICommunicationObject proxy)
        {
            // The proxy is closed through the shared ProxyCloseConnection helper, which also
            // receives the logger; a null proxy is skipped.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        private void ChangeInstrumentState(EmptyEventArgument args)
        {
            // The instrument state is reset only when exactly one experiment tab is open; with
            // zero or several tabs the event is ignored.
            if (TabCount == 1)
            {
                ResetInstrumentState();
            }
        }

        #endregion Public Methods
    }
}
