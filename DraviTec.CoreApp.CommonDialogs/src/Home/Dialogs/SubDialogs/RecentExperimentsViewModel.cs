using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.Experiments;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

using DraviTec.CoreApp.CommonDialogs.Home.Services;
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;
using System.Configuration;
using DraviTec.CoreApp.CommonDialogs.Icons;
using System.IO;

namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    /// <summary>
    /// Encapsulates the logic that is necessary to show the Recent Experiments.
    /// </summary>
    public class RecentExperimentsViewModel : ViewModelBase, IRecentExperimentsViewModel
    {
        #region Fields

        /// <summary>
        /// Implementation of event aggregator
        /// </summary>
        private IEventAggregator _eventIEventAggregator;

        /// <summary>
        /// Recent experiment list.
        /// </summary>
        private IRalsatraObservableList<RecentFileDetails> _recentExperimentList;

        /// <summary>
        /// XmlSerializationService holds the deserialize functionality.
        /// </summary>
        private IXmlSerializationService _xmlSerializationService;

        /// <summary>
        /// RecentFileDetails info.
        /// </summary>
        private RecentFileDetails _recentFileDetails;

        /// <summary>
        /// User Experiment Details.
        /// </summary>
        private IUserExpDetails _iUserExpDetails;

        /// <summary>
        /// List of user Favorites.
        /// </summary>
        private UserFavorites _objUserFavorites;

        /// <summary>
        /// Recent Experiment List Count.
        /// </summary>
        private const int _RECENT_EXPERIMENTS_LIST_SIZE = 11;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the open recent exp from menu.
        /// </summary>
        /// <value>
        /// The open recent exp from menu.
        /// </value>
        public RalsatraParameterCommand<RecentFileDetails> OpenRecentExpFromMenu { get; private set; }

        /// <summary>
        /// Gets or sets the use experiment as template for new experiment.
        /// </summary>
        /// <value>
        /// The use as template for new experiment.
        /// </value>
        public RalsatraParameterCommand<RecentFileDetails> UseAsTemplateForNewExperiment { get; private set; }

        /// <summary>
        /// Gets or sets the remove recent exp from menu.
        /// </summary>
        /// <value>
        /// The remove recent exp from menu.
        /// </value>
        public RalsatraParameterCommand<RecentFileDetails> RemoveRecentExpFromMenu { get; private set; }

        /// <summary>
        /// Gets or sets the recent experiment command.
        /// </summary>
        /// <value>
        /// The recent experiment command.
        /// </value>
        public RalsatraParameterCommand<RecentFileDetails> RecentExperimentCommand { get; private set; }

        /// <summary>
        /// Gets or sets the experiment start page command.
        /// </summary>
        /// <value>
        /// The experiment start page command.
        /// </value>
        public RalsatraCommand OpenOtherExperiment { get; private set; }

        /// <summary>
        /// Gets the recent experiment list.
        /// </summary>
        /// <value>
        /// The recent experiment list.
        /// </value>
        public IRalsatraObservableList<RecentFileDetails> RecentExperimentList
        {
            get
            {
                // The same instrument-type setting as in AddExperimentToRecentList picks the
                // images. Images are reassigned on every read of this property.
                if (System.Configuration.ConfigurationManager.AppSettings["InstrumentType"].Equals(InstrumentType.DraviTec))
                {
                    foreach (RecentFileDetails item in _objUserFavorites.FavoriteExperimentList)
                    {
                        item.Image = Container.Resolve<IPluginManager>().ApplicationPlugins.Where(p => p.PluginKey == item.PluginKey).FirstOrDefault().HomeImage;
                    }
                }
                else
                {
                    foreach (RecentFileDetails item in _objUserFavorites.FavoriteExperimentList)
                    {
                        item.Image = HomeIcons.RecentExperimentIconUri;
                    }
                }
                // This is the live favorites list, so removals and inserts made by the handlers
                // below show up in the bound view without a reload.
                return _objUserFavorites.FavoriteExperimentList;
            }
        }
        #endregion

        /// <summary>
        /// Occurs when [recent experiment command execute].
        /// </summary>
        /// <param name="args"></param>
        public void OnRecentExperimentCommandExecute(RecentFileDetails args)
        {
            // When there is no backslash, LastIndexOf returns -1, and +1 makes Substring start at
            // 0, so the whole path is logged. For example, "C:\\Runs\\a.exp" logs "a.exp".
            string lb_fileName = args.FileName.Substring(args.FileName.LastIndexOf('\\') + 1);

            RalsatraMessage msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClickedForExperimentFromExperiment_log, lb_fileName);
            this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, msg);
            if (File.Exists(args.FileName))
            {
                // The environment is switched to "Experiment" before the open request is
                // published, so the experiment opens in that environment.
                _eventIEventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments("Experiment"));
                _eventIEventAggregator.GetEvent<OpenExpFromRecentContextMenuEvent>().Publish(new OpenExpFromRecentContextMenuEventArgs(args.FileName));
            }
            else
            {
                
                // This repeats the steps in ShowMessage: the prompt, then logging of the message
                // and the user's choice.
                var messageToBeShown = new RalsatraMessage(Messages.MessageKeys.RecentExperiment_FileNotExists_msg);
                var showMessage = Container.Resolve<IConfirmationDialogViewModel>();
                // The entry is removed only if the user answers OK. Any other result leaves the
                // missing file in the list.
                MessageBoxResult msgres = showMessage.ShowConfirmation(messageToBeShown, Labels.HomeEnvironment_RemoveRecentFile_lbl);
                this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, messageToBeShown);
                this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, msgres));
                if (msgres == MessageBoxResult.OK)
                {
                    // This removes the clicked instance itself, because that is the item bound in
                    // the list.
                    _objUserFavorites.FavoriteExperimentList.Remove(args);
                }

            }

        }

        /// <summary>
        /// Occurs when [recent experimnt command can execute].
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        public bool OnRecentExperimentCommandCanExecute(RecentFileDetails args)
        {
            // This always returns true, so entries stay enabled. A missing file is handled when
            // the command runs, not by disabling the entry.
            return true;
        }

        /// <summary>
        /// Adds the experiment into favorites list.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public void AddExperimentToRecentList(AddExperimentToRecentEventArgs args)
        {
            if (args != null)
            {
                // On this instrument type each entry carries the PluginKey of its experiment, and
                // its image is the matching plugin's HomeImage. Other instrument types use one
                // shared icon and no key.
                if (System.Configuration.ConfigurationManager.AppSettings["InstrumentType"].Equals(InstrumentType.DraviTec))
                {
                    Experiment
                        experiment = null;
                    if (args.CurrentExperiment != null)
                    {
                        experiment = args.CurrentExperiment;
                    }
                    else
                    {
                        // With no experiment in memory, the file is read from disk only to get its
                        // PluginKey for the entry and its icon.
                        experiment = _xmlSerializationService.Deserialize<Experiment>(args.FilePath, false);
                    }
                    _recentFileDetails = new RecentFileDetails(args.FilePath, experiment.PluginKey);
                    _recentFileDetails.Image = Container.Resolve<IPluginManager>().ApplicationPlugins.Where(p => p.PluginKey == _recentFileDetails.PluginKey).FirstOrDefault().HomeImage;
                }
                else
                {
                    _recentFileDetails = new RecentFileDetails(args.FilePath);
                    _recentFileDetails.Image = HomeIcons.RecentExperimentIconUri;
                }
                ////If record already exists then remove from the place and insert at the index zero


                if (_objUserFavorites.FavoriteExperimentList.Contains(_recentFileDetails))
                {
                    _objUserFavorites.FavoriteExperimentList.Remove(_recentFileDetails);
                }

                // Trimming happens after any duplicate has been removed, so re-adding an existing
                // entry never drops an extra one. For example, with 11 entries where one matches
                // the new file, the match is removed (10 left), nothing is trimmed, and the insert
                // brings it back to 11. A new file on a full list drops index 10, the oldest, and
                // then takes index 0.
                if (_objUserFavorites.FavoriteExperimentList.Count == _RECENT_EXPERIMENTS_LIST_SIZE)
                {
                    _objUserFavorites.FavoriteExperimentList.RemoveAt(_RECENT_EXPERIMENTS_LIST_SIZE - 1);
                }
                // Newest entries always go to index 0, so the list stays ordered from most to
                // least recently used.
                _objUserFavorites.FavoriteExperimentList.Insert(0, _recentFileDetails);
            }
        }

        /// <summary>
        /// Called when OnOpenRecentExpFromMenu command is executed.
        /// </summary>
        /// <param name="obj">Selected RecentFileDetails object.</param>
        public void OnOpenRecentExpFromMenuExecute(RecentFileDetails obj)
        {
            string lb_fileName = obj.FileName.Substring(obj.FileName.LastIndexOf('\\') + 1);

            var openExpMsg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClickedForExperiment_log, Labels.HomeEnvironment_MenuOpenExperiment_lbl, lb_fileName);

            //Check whether experiment exists or not in the specified path.
            if (File.Exists(obj.FileName))
            {
                this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, openExpMsg);
                // As with a click on an entry, the environment switch is published before the open
                // request.
                _eventIEventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments("Experiment"));
                _eventIEventAggregator.GetEvent<OpenExpFromRecentContextMenuEvent>().Publish(new OpenExpFromRecentContextMenuEventArgs(obj.FileName));
            }
            else
            {
                // The shared prompt asks whether to drop the missing file from the list.
                MessageBoxResult msgres = ShowMessage();
                if (msgres == MessageBoxResult.OK)
                {
                    _objUserFavorites.FavoriteExperimentList.Remove(obj);
                }
            }
        }
        /// <summary>
        /// Method used to show the message
        /// </summary>
        MessageBoxResult ShowMessage()
        {
            // The confirmation dialog is resolved from the container each time it is shown, rather
            // than being held by the view model.
            var messageToBeShown = new RalsatraMessage(Messages.MessageKeys.RecentExperiment_FileNotExists_msg);
            var showMessage = Container.Resolve<IConfirmationDialogViewModel>();
            MessageBoxResult msgres = showMessage.ShowConfirmation(messageToBeShown, Labels.HomeEnvironment_RemoveRecentFile_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, messageToBeShown);
            // The user's choice is logged, so the log records whether a missing file was dropped.
            this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, msgres));
            return msgres;
        }

        /// <summary>
        /// Determines whether [is on open recent exp from menu can execute] [the specified obj].
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public bool OnOpenRecentExpFromMenuCanExecute(RecentFileDetails obj)
        {
            // This always returns true, and missing files are dealt with in the execute handler.
            return true;
        }

        /// <summary>
        /// Called when OnRemoveRecentExpFromMenu command is executed.
        /// </summary>
        /// <param name="obj">Selected RecentFileDetails object.</param>
        public void OnRemoveRecentExpFromMenuExecute(RecentFileDetails obj)
        {
            string lb_fileName = obj.FileName.Substring(obj.FileName.LastIndexOf('\\') + 1);

            var msgRemoveExp = new RalsatraMessage(LogMessages.MessageKeys.ButtonClickedForExperiment_log, Labels.HomeEnvironment_MenuRemoveExpFromRecent_lbl, lb_fileName);
            this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, msgRemoveExp);

            // Removal needs no file check and no confirmation, because it only edits the list and
            // never touches the file.
            _objUserFavorites.FavoriteExperimentList.Remove(obj);
        }

        /// <summary>
        /// Determines whether [is on remove recent exp from menu can execute] [the specified obj].
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public bool OnRemoveRecentExpFromMenuCanExecute(RecentFileDetails obj)
        {
            // This always returns true, so any entry can be removed.
            return true;
        }

        /// <summary>
        /// Called when OnOpenOtherExperiment command is executed.
        /// </summary>
        /// <param name="args">Empty Command argument.</param>
        public void OnOpenOtherExperimentExecute(EmptyCommandArgument args)
        {
            var messageOpenOtherExp = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.HomeEnvironment_RecentExp_OtherExperiment_btn);
            this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, messageOpenOtherExp);

            // No file is passed with this event; choosing the experiment is left to the
            // subscriber.
            _eventIEventAggregator.GetEvent<OpenExperimentEvent>().Publish(new OpenExperimentEventArgs());
        }

        /// <summary>
        /// Determines whether [is on open other experiment can execute] [the specified args].
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public bool OnOpenOtherExperimentCanExecute(EmptyCommandArgument args)
        {
            // This always returns true, and browsing for another experiment is always allowed.
            return true;
        }

        /// <summary>
        /// Called when OnUseAsTemplateForNewExperiment command can execute.
        /// </summary>
        /// <param name="args">RecentFileDetails.</param>
        /// <returns>Always true.</returns>
        public bool OnUseAsTemplateForNewExperimentCanExecute(RecentFileDetails args)
        {
            // This always returns true, and the file check happens in the execute handler.
            return true;
        }

        /// <summary>
        /// Called when OnUseAsTemplateForNewExperiment command is executed.
        /// </summary>
        /// <param name="args">RecentFileDetails.</param>
        public void OnUseAsTemplateForNewExperimentExecute(RecentFileDetails args)
        {
            string lb_fileName = args.FileName.Substring(args.FileName.LastIndexOf('\\') + 1);

            var messageTemplateExp = new RalsatraMessage(LogMessages.MessageKeys.ButtonClickedForExperiment_log, Labels.HomeEnvironment_MenuExperimentAsTemplate_lbl, lb_fileName);
            this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, messageTemplateExp);

            // Only RalsatraException thrown while reading or publishing is handled here. It is
            // logged and shown as an information dialog, and the list entry is kept.
            try
            {
                if (File.Exists(args.FileName))
                {
                    //Deserialize the experiment and assign to the message.
                    var experiment = _xmlSerializationService.Deserialize<Experiment>(args.FileName,false);

                    // The template notification is published before the request to create the
                    // experiment from the template.
                    this._eventIEventAggregator.GetEvent<UseAsTemplateForExperimentEvent>().Publish(new UseAsTemplateForExperimentEventArgs(args.FileName, experiment));

                    this._eventIEventAggregator.GetEvent<CreateExperimentFromTemplateEvent>().Publish(new CreateExperimentFromTemplateEventArgs(args.FileName, experiment));
                }
                else
                {
                    // A missing template file gets the same prompt-and-remove handling as opening
                    // an entry.
                    MessageBoxResult msgres = ShowMessage();
                    if (msgres == MessageBoxResult.OK)
                    {
                        _objUserFavorites.FavoriteExperimentList.Remove(args);
                    }
                }
            }
            catch (RalsatraException excep)
            {
                this.GetLogger().Log(RalsatraLogCategory.UI, excep, true);
                var msgOpenTempCrashed = new RalsatraMessage(Messages.MessageKeys.RecentExperiment_Menu_CreateTemplate_Open_msg);
                var InfoDialog = Container.Resolve<IInformationDialogViewModel>();
                InfoDialog.ShowInformation(msgOpenTempCrashed, Messages.Information_msg);
                this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, msgOpenTempCrashed);
            }
        }

        /// <summary>
        /// Create local commands for the VM.
        /// </summary>
        private void CreateLocalCommands()
        {
            //The command to be fired when user clicks on the recent experimnt in the path.
            RecentExperimentCommand = new RalsatraParameterCommand<RecentFileDetails>(this, OnRecentExperimentCommandExecute, OnRecentExperimentCommandCanExecute);

            // Open existing experiment Command.
            OpenRecentExpFromMenu = new RalsatraParameterCommand<RecentFileDetails>(this, OnOpenRecentExpFromMenuExecute, OnOpenRecentExpFromMenuCanExecute);

            //When Recent Experiment is displayed as context menu. Then command for right click function 'Remove from Recent'
            RemoveRecentExpFromMenu = new RalsatraParameterCommand<RecentFileDetails>(this, OnRemoveRecentExpFromMenuExecute, OnRemoveRecentExpFromMenuCanExecute);

            // Open other experiment Command.
            OpenOtherExperiment = new RalsatraCommand(this, OnOpenOtherExperimentExecute, OnOpenOtherExperimentCanExecute);

            //When Recent Experiment Is displayed as Context Menu, Then even if user rihht clicks on the existing experiment and selects 'Use as template to create new experiment' option
            UseAsTemplateForNewExperiment = new RalsatraParameterCommand<RecentFileDetails>(this, OnUseAsTemplateForNewExperimentExecute, OnUseAsTemplateForNewExperimentCanExecute);
        }

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentExperimentsViewModel"/> class.    
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="eventAggregator"></param>
        /// <param name="xmlSerializationService"></param>
        /// <param name="userExpDetailsService"></param>
        public RecentExperimentsViewModel(IUnityContainer container, IEventAggregator eventAggregator, IXmlSerializationService xmlSerializationService, IUserExpDetails userExpDetailsService)
            : base(container)
        {
            // The commands are created before the fields are assigned. This works because the
            // handlers read those fields only when a command runs.
            CreateLocalCommands();

            // DisplayName is also used in the activate and deactivate log messages.
            base.DisplayName = Labels.HomeEnvironment_RecentExperimentsViewModel_DisplayName_lbl;
            _eventIEventAggregator = eventAggregator;
            _xmlSerializationService = xmlSerializationService;
            _recentExperimentList = new RalsatraObservableList<RecentFileDetails>();
            _iUserExpDetails = userExpDetailsService;
            // This placeholder keeps RecentExperimentList and AddExperimentToRecentList from
            // hitting a null before OnPrepare loads the user's favorites.
            _objUserFavorites = new UserFavorites();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// This method is overridden in the base class and is used to register events in Event Aggregator class.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // This subscription is paired with the Unsubscribe in OnRelease, so a released view
            // model no longer receives additions.
            _eventIEventAggregator.GetEvent<AddExperimentToRecentEvent>().Subscribe(AddExperimentToRecentList);
            // This replaces the empty UserFavorites created in the constructor with the current
            // user's favorites. Until OnPrepare runs, the list is empty.
            _objUserFavorites = _iUserExpDetails.GetCurrentUserFavorites();
        }

        /// <summary>
        /// This method is overridden in the base class and is used to unregister events in Event Aggregator class.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            // This matches the Subscribe in OnPrepare, so releasing the view model stops further
            // calls to AddExperimentToRecentList.
            _eventIEventAggregator.GetEvent<AddExperimentToRecentEvent>().Unsubscribe(AddExperimentToRecentList);
        }

        /// <summary>
        /// This method is wrote when the view is active
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Activation is logged under this view model's DisplayName.
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, this.DisplayName);
            base.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, message);
        }

        /// <summary>
        /// This method is wrote when the veiw is deactie
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Deactivation is logged under this view model's DisplayName.
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, this.DisplayName);
            base.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.UI, message);
        }

        /// <summary>
        /// When overridden in a derived class, re-evaluate the <see cref="T:DraviTec.CoreApp.Infrastructure.ViewModels.Commands.IRalsatraCommand"/> objects if they can execute
        /// or not and fires the <see cref="E:DraviTec.CoreApp.Infrastructure.ViewModels.Commands.IRalsatraCommand.CommandCanExecuteChanged"/> event
        /// if there is a state change.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion
    }
}
