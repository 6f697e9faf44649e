using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Home.Services;
using DraviTec.CoreApp.CommonDialogs.Icons;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.CommonDialogs.Utility;
using DataType = DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.Experiments;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using MessageKeys = DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys;
using CommonInstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    /// <summary>
    /// This class represents the UI logic for the Favorite Templates of Home_Environment
    /// </summary>
    public class FavoriteTemplatesExperimentViewModel : ViewModelBase, IFavoriteTemplatesExperimentViewModel
    {
        private IRalsatraObservableList<RecentFileDetails> _favoriteTemplatesList;
        /// <summary>
        /// These are file dialog filter patterns, not paths.
        /// </summary>
        private const string defaultTemplatePath = "*.qsmgt";
        private const string defaultPSPTemplatePath = "*.qpmt";
        /// <summary>
        /// Adding is allowed only while the list holds fewer than this many entries, so the add
        /// command can grow the list to at most 11 favorites.
        /// </summary>
        private const int FavoriteMaxCount = 11;
        private IEventAggregator _eventAggregator;
        private StandardDirectory _defaultDirectory;
        private IUserExpDetails _UserExpDetailsService;
        private UserFavorites _userFavorites;
        private IMostRecentlyUsedService _mostRecentlyUsedService;

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoriteTemplatesExperimentViewModel" /> class.
        /// </summary>
        /// <param name="container">container for interacting</param>
        /// <param name="userExpDetailsService">The user experiment details service<see cref="IUserExpDetails"/>.</param>
        /// <param name="eventAggregator">The event aggregator<see cref="IEventAggregator"/>.</param>
        /// <param name="mostRecentlyUsedService">the current most recently used service<see cref="IMostRecentlyUsedService"/></param>
        public FavoriteTemplatesExperimentViewModel(IUnityContainer container,IUserExpDetails userExpDetailsService,
            IEventAggregator eventAggregator, IMostRecentlyUsedService mostRecentlyUsedService)
            : base(container)
        {
            // The commands are created first so they exist before any reevaluation or binding
            // touches them.
            CreateLocalCommands();

            DisplayName = Labels.HomeEnvironment_FavoriteTemplatesExperimentViewModel_DisplayName_lbl;
            _favoriteTemplatesList = new RalsatraObservableList<RecentFileDetails>();
            _UserExpDetailsService = userExpDetailsService;
            // Placeholder so that AddToFavoriteList and OnAddTemplateToFavoriteCanExecute work
            // before OnActivate loads the real favorites.
            _userFavorites = new UserFavorites();
            _mostRecentlyUsedService = mostRecentlyUsedService;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// This method is to load the favorites of the current user on activation of ViewModel.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            RalsatraMessage activationMessage = new RalsatraMessage(MessageKeys.OnActivate_Called_log,
                this.DisplayName);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, activationMessage);
            // Favorites are fetched again on each activation and replace the instance held so far.
            // The empty instance from the constructor keeps the getters and CanExecute non-null
            // before the first activation.
            _userFavorites = _UserExpDetailsService.GetCurrentUserFavorites();
        }

        /// <summary>
        /// This method is to prepare the ViewModel.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// This method is to release the ViewModel.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        /// <summary>
        /// This method is to log the deactivation of ViewModel.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            RalsatraMessage activationMessage = new RalsatraMessage(MessageKeys.OnDeactivate_Called_log,
                this.DisplayName);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, activationMessage);
        }

        /// <summary>
        /// Gets or sets the command, that creates a new empty experiment file.
        /// </summary>
        public RalsatraCommand CreateOtherTemplateExperiment { get; private set; }

        /// <summary>
        /// Gets or sets the command, that creates an experiment from the favorite template clicked file.
        /// </summary>
        public RalsatraParameterCommand<RecentFileDetails> CreateExperimentFromFavoriteTemplateCommand { get; private set; }

        /// <summary>
        /// Gets or sets the command, that Add templates to favorite template list.
        /// </summary>
        public RalsatraCommand AddTemplateToFavorite { get; private set; }

        /// <summary>
        /// Gets or sets the command, that removes a file from the favorite templates list.
        /// </summary>
        public RalsatraParameterCommand<RecentFileDetails> RemoveFavoriteTemplateCommand { get; private set; }

        /// <summary>
        /// Gets or sets the command, that creates an experiment from the template context menu.
        /// </summary>
        public RalsatraParameterCommand<RecentFileDetails> CreateExperimentFromTemplateContextMenu { get; private set; }

        /// <summary>
        /// Gets or sets the AddToFavoriteList<see cref="IRalsatraObservableList{RecentFileDetails}"/>
        /// </summary>
        public IRalsatraObservableList<RecentFileDetails> AddToFavoriteList
        {
            get
            {
                // Icons are reassigned on every read of this property, so the entries in the
                // user's favorites are changed in place each time the view binds to it.
                if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey].Equals(InstrumentType.DraviTec))
                {
                    foreach (RecentFileDetails item in _userFavorites.FavoriteTemplatesList)
                    {
                        // Every favorite's PluginKey must match a loaded application plugin.
                        // FirstOrDefault returns null otherwise and the HomeImage access throws.
                        item.Image = Container.Resolve<IPluginManager>().ApplicationPlugins.Where(p => p.PluginKey == item.PluginKey).FirstOrDefault().HomeImage;
                    }
                }
                else
                {
                    foreach (RecentFileDetails item in _userFavorites.FavoriteTemplatesList)
                    {
                        item.Image = HomeIcons.FavoriteTemplateIconUri;
                    }
                }

                // The list instance itself is returned, not a copy, so additions and removals made
                // by the commands show up in the bound view.
                return _userFavorites.FavoriteTemplatesList;
            }
        }

        /// <summary>
        /// This method is to generate the DefaultTemplatePath
        /// </summary>
        /// <returns>the file path</returns>
        private string DefaultTemplatePath()
        {
            var pluginManager = Container.Resolve<IPluginManager>();
            // At least one plugin available in "Home" for the instrument must be loaded. On an
            // empty list FirstOrDefault yields null and the PluginKey access throws.
            if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey] == "DraviTec")
            {
                List<IPluginModule> sampleApplicationModules = pluginManager.ApplicationPlugins.
                    Where(module => module.AvailableInEnvironments != null && module.AvailableInEnvironments.Any(d => d == "Home")
                    && (module.PluginKey.Instrument == DataType.Instrument.Qp)).ToList();

                PluginSettingsBase userSettings = pluginManager
                    .Resolve<IUserSettingService>(sampleApplicationModules.FirstOrDefault()
                    .PluginKey as AppPluginKey).FetchUserSettings(CommonInstrumentType.Qp);
                // Only the first standard directory of type Experiment is used.
                _defaultDirectory = userSettings.StandardDirectoryList.Where(d => d.DirectoryType.Equals(DirectoryType.Experiment)).FirstOrDefault();
            }
            // If the setting matches neither value, _defaultDirectory keeps whatever an earlier
            // call stored, or stays null.
            if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey] == "QIAcuity")
            {
                List<IPluginModule> sampleApplicationModules = pluginManager.ApplicationPlugins.
                    Where(module => module.AvailableInEnvironments != null && module.AvailableInEnvironments.Any(d => d == "Home")
                    && (module.PluginKey.Instrument == DataType.Instrument.Qd)).ToList();

                PluginSettingsBase userSettings = pluginManager
                    .Resolve<IUserSettingService>(sampleApplicationModules.FirstOrDefault()
                    .PluginKey as AppPluginKey).FetchUserSettings(CommonInstrumentType.Qd);
                _defaultDirectory = userSettings.StandardDirectoryList.Where(d => d.DirectoryType.Equals(DirectoryType.Experiment)).FirstOrDefault();
            }
            // A configured directory that no longer exists on disk is treated like no directory,
            // and string.Empty is returned.
            if (_defaultDirectory != null && Directory.Exists(_defaultDirectory.DirectoryPath))
            {
                return _defaultDirectory.DirectoryPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// This method is to execute the AddTemplateToFavorite to the FavoriteTemplateslist
        /// </summary>
        /// <param name="args">The arguments<see cref="EmptyCommandArgument"/></param>
        public void OnAddTemplateToFavoriteExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.ButtonClicked_log,
                Labels.FavoriteTemplate_ViewModel_AddToFavorite_lbl);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            IExtendedOpenFileDialogViewModel extendedFileDialog = Container.Resolve<IExtendedOpenFileDialogViewModel>();

            IFileOptionsViewModel fileOptionsViewModel = Container.Resolve<IFileOptionsViewModel>();
            // Stays None when the instrument setting matches neither branch. In that case no
            // dialog opens, nothing is added and only the command states are refreshed.
            MessageBoxResult userSelection = MessageBoxResult.None;

            //the following code file is for opening the recent add templates.
            if (_mostRecentlyUsedService.RecentlyLoadedTemplatePath == null)
            {
                if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey] == "DraviTec")
                {
                    userSelection = extendedFileDialog.ShowDialog(Labels.HomeEnvironment_Favorite_AddToList_HeadLine_lbl, DefaultTemplatePath(),
                    defaultTemplatePath, fileOptionsViewModel);
                }
                else if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey] == "QIAcuity")
                {
                    userSelection = extendedFileDialog.ShowDialog(Labels.HomeEnvironment_Favorite_AddToList_HeadLine_lbl, DefaultTemplatePath(),
                   defaultPSPTemplatePath, fileOptionsViewModel);
                }
            }
            else
            {
                if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey] == "DraviTec")
                {
                    userSelection = extendedFileDialog.ShowDialog(Labels.HomeEnvironment_Favorite_AddToList_HeadLine_lbl, _mostRecentlyUsedService.RecentlyLoadedTemplatePath,
                    defaultTemplatePath, fileOptionsViewModel);
                }
                else if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey] == "QIAcuity")
                {
                    userSelection = extendedFileDialog.ShowDialog(Labels.HomeEnvironment_Favorite_AddToList_HeadLine_lbl, _mostRecentlyUsedService.RecentlyLoadedTemplatePath,
                   defaultPSPTemplatePath, fileOptionsViewModel);
                }

            }

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface,
                new RalsatraMessage(MessageKeys.UserSelection_log, userSelection));

            if (userSelection == MessageBoxResult.OK)
            {


                string selectedFile = extendedFileDialog.SelectedPath;


                // A selection starting with "@" is not remembered as the next starting folder. Any
                // other selection is remembered before the empty check below and before duplicate
                // detection, so even a rejected duplicate moves the starting folder.
                if (!selectedFile.StartsWith("@", StringComparison.CurrentCulture))
                {
                    _mostRecentlyUsedService.RecentlyLoadedTemplatePath = selectedFile;
                }

                if (!string.IsNullOrWhiteSpace(selectedFile))
                {
                    RecentFileDetails recentTemplate;
                    if (ConfigurationManager.AppSettings[Constants.InstrumentTypeKey].Equals(InstrumentType.DraviTec))
                    {
                        IXmlSerializationService xmlService = Container.Resolve<IXmlSerializationService>();
                        // The template file is deserialized only to read its plugin key, which
                        // picks the icon. A deserialization failure propagates out of the command
                        // before anything is added.
                        Experiment exp = xmlService.Deserialize<Experiment>(selectedFile, false);
                        recentTemplate = new RecentFileDetails(selectedFile, exp.PluginKey);
                        // The plugin key read from the file must match a loaded application
                        // plugin, because FirstOrDefault is dereferenced without a check.
                        recentTemplate.Image = Container.Resolve<IPluginManager>().ApplicationPlugins.Where(p => p.PluginKey == recentTemplate.PluginKey).FirstOrDefault().HomeImage;
                    }
                    else
                    {
                        recentTemplate = new RecentFileDetails(selectedFile);
                        recentTemplate.Image = HomeIcons.FavoriteTemplateIconUri;
                    }

                    // Duplicate detection uses the equality of RecentFileDetails. A duplicate is
                    // not added; the user sees an information dialog and the message is logged
                    // instead.
                    if (!_userFavorites.FavoriteTemplatesList.Contains(recentTemplate))
                    {
                        _userFavorites.FavoriteTemplatesList.Add(recentTemplate);
                    }
                    else
                    {
                        RalsatraMessage uiMessage = new RalsatraMessage(Messages.MessageKeys.RecentTemplate_FileExists_msg);

                        IInformationDialogViewModel messageWindow = Container.Resolve<IInformationDialogViewModel>();
                        messageWindow.ShowInformation(uiMessage, Labels.HomeEnvironment_FileAlreardyInFavorites_lbl);

                        GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);
                    }
                }
            }
            // Runs on every outcome, including cancel, so the add button is disabled once the
            // maximum is reached.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// This method is to decide whether to enable the button.
        /// </summary>
        /// <param name="args">The arguments<see cref="EmptyCommandArgument"/></param>
        /// <returns>enabled or not</returns>
        public bool OnAddTemplateToFavoriteCanExecute(EmptyCommandArgument args)
        {
            //we can't add file when there are more than 10 items
            if (_userFavorites.FavoriteTemplatesList.Count >= FavoriteMaxCount)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method is to execute the RemoveFavouriteTemplateCommand
        /// </summary>
        /// <param name="instance">recent file</param>
        private void OnRemoveFavouriteTemplateCommandExecute(RecentFileDetails instance)
        {
            // Keeps only the part after the last backslash for the log. For example "C:\T\a.qsmgt"
            // gives "a.qsmgt". With no backslash LastIndexOf returns -1 and the whole name is
            // kept.
            string file = instance.FileName.Substring(instance.FileName.LastIndexOf('\\') + 1);

            RalsatraMessage uiMessage = new RalsatraMessage(MessageKeys.ButtonClickedForTemplate_log,
                Labels.HomeEnvironment_MenuRemoveTemplate, file);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);

            _userFavorites.FavoriteTemplatesList.Remove(instance);

            // Refreshed so the add button becomes available again after the list drops below the
            // maximum.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// This method is to decide whether the RemoveFavouriteTemplateCommand should be enabled or not.
        /// </summary>
        /// <param name="instance">recent file</param>
        /// <returns>enabled or not</returns>
        private bool OnRemoveFavouriteTemplateCommandCanExecute(RecentFileDetails instance)
        {
            return true;
        }

        /// <summary>
        /// This method is to execute the CreateExperimentFromtemplateCommand
        /// </summary>
        /// <param name="args">recent file</param>
        private void OnCreateExperimentFromtemplateExecute(RecentFileDetails args)
        {
            RalsatraMessage uiMessage = new RalsatraMessage(MessageKeys.ButtonClickedForNewExperimentFromTemplate_log,
                args.FileName);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);

            //if the file exists then the new experiment from template will be created
            if (File.Exists(args.FileName))
            {
                _eventAggregator.GetEvent<CreateExperimentFromTemplateEvent>().
                        Publish(new CreateExperimentFromTemplateEventArgs(args.FileName));
            }
            else
            {
                //the following code is for error message to user if the file doesn't exit
                RalsatraMessage errMessage = new RalsatraMessage(Messages.MessageKeys.FavoriteTemplate_NotExists_msg);

                // The user is asked whether to drop the missing template. Only OK removes it; any
                // other answer leaves the entry in the list.
                IConfirmationDialogViewModel confirmationDialogViewModel = Container.Resolve<IConfirmationDialogViewModel>();

                MessageBoxResult result = confirmationDialogViewModel.ShowConfirmation(errMessage,
                    Labels.HomeEnvironment_RemoveRecentFile_lbl);

                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, errMessage);

                uiMessage = new RalsatraMessage(MessageKeys.UserSelection_log, result);

                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);

                if (result == MessageBoxResult.OK)
                {
                    _userFavorites.FavoriteTemplatesList.Remove(args);
                }
            }
        }

        /// <summary>
        /// This method is to decide whether the CreateExperimentFromtemplateCommand should be enabled or not
        /// </summary>
        /// <param name="args">recent file</param>
        /// <returns>enabled or not</returns>
        private bool OnCreateExperimentFromtemplateCanExecute(RecentFileDetails args)
        {
            return true;
        }

        /// <summary>
        /// This method is to execute the CreateExperimentFromTemplateContextMenu
        /// </summary>
        /// <param name="args">recent file</param>
        public void OnCreateExperimentFromTemplateContextMenuExecute(RecentFileDetails args)
        {
            RalsatraMessage uiMessage = new RalsatraMessage(MessageKeys.ButtonClickedForExperiment_log,
                Labels.HomeEnvironment_MenuExperimentFromTemplate_lbl,
                args.FileName);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);

            //if the file exists then the new experiment from context menu will be created
            if (File.Exists(args.FileName))
            {
                _eventAggregator.GetEvent<CreateExperimentFromTemplateEvent>().
                        Publish(new CreateExperimentFromTemplateEventArgs(args.FileName));
            }
            else
            {
                //the following code is for error message to user if the file doesn't exit
                RalsatraMessage errMessage = new RalsatraMessage(Messages.MessageKeys.FavoriteTemplate_NotExists_msg);

                IConfirmationDialogViewModel confirmationDialogViewModel = Container.Resolve<IConfirmationDialogViewModel>();

                MessageBoxResult result = confirmationDialogViewModel.ShowConfirmation(errMessage,
                    Labels.HomeEnvironment_RemoveRecentFile_lbl);

                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, errMessage);

                uiMessage = new RalsatraMessage(MessageKeys.UserSelection_log, result);

                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);

                // Only OK removes the missing template from the favorites.
                if (result == MessageBoxResult.OK)
                {
                    _userFavorites.FavoriteTemplatesList.Remove(args);
                }
            }
        }

        /// <summary>
        /// This method is to decide whether the CreateExperimentFromTemplateContextMenu should be enabled or not
        /// </summary>
        /// <param name="args">recent file</param>
        /// <returns>enabled or not</returns>
        public bool OnCreateExperimentFromTemplateContextMenuCanExecute(RecentFileDetails args)
        {
            return true;
        }

        /// <summary>
        /// This method is to execute the CreateOtherTemplateExperiment action.
        /// </summary>
        /// <param name="args">The arguments<see cref="EmptyCommandArgument"/>.</param>
        public void OnCreateOtherTemplateExperimentExecute(EmptyCommandArgument args)
        {
            RalsatraMessage uiMessage = new RalsatraMessage(MessageKeys.ButtonClicked_log,
                Labels.HomeEnvironment_Favorite_OtherTemplate_btn);

            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, uiMessage);

            // The event is published with string.Empty and null rather than a favorite's path,
            // unlike the two favorite commands, which pass an existing file path.
            _eventAggregator.GetEvent<CreateExperimentFromTemplateEvent>().
                        Publish(new CreateExperimentFromTemplateEventArgs(string.Empty, null));
        }

        /// <summary>
        /// This method is to check whether the CreateOtherTemplateExperiment Action can execute or not.
        /// </summary>
        /// <param name="args">The arguments<see cref="EmptyCommandArgument"/>.</param>
        /// <returns>The can execute status<see cref="bool"/>.</returns>
        public bool OnCreateOtherTemplateExperimentCanExecute(EmptyCommandArgument args)
        {
            return true;
        }

        /// <summary>
        /// This method is to create the commands and the related actions as per the requirement.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.CreateOtherTemplateExperiment = new RalsatraCommand(this, OnCreateOtherTemplateExperimentExecute, OnCreateOtherTemplateExperimentCanExecute);
            this.AddTemplateToFavorite = new RalsatraCommand(this, OnAddTemplateToFavoriteExecute, OnAddTemplateToFavoriteCanExecute);
            this.RemoveFavoriteTemplateCommand = new RalsatraParameterCommand<RecentFileDetails>(this, OnRemoveFavouriteTemplateCommandExecute, OnRemoveFavouriteTemplateCommandCanExecute);
            this.CreateExperimentFromFavoriteTemplateCommand = new RalsatraParameterCommand<RecentFileDetails>(this, OnCreateExperimentFromtemplateExecute, OnCreateExperimentFromtemplateCanExecute);
            this.CreateExperimentFromTemplateContextMenu = new RalsatraParameterCommand<RecentFileDetails>(this, OnCreateExperimentFromTemplateContextMenuExecute, OnCreateExperimentFromTemplateContextMenuCanExecute);
        }

        /// <summary>
        /// This method is to re-evaluate the commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // All five commands are raised so that buttons bound to them pick up changed list
            // counts.
            base.ReevaluateCommandsCanExecute();
            this.CreateOtherTemplateExperiment.RaiseCanExecuteChanged();
            this.AddTemplateToFavorite.RaiseCanExecuteChanged();
            this.RemoveFavoriteTemplateCommand.RaiseCanExecuteChanged();
            this.CreateExperimentFromFavoriteTemplateCommand.RaiseCanExecuteChanged();
            this.CreateExperimentFromTemplateContextMenu.RaiseCanExecuteChanged();
        }
    }
}
