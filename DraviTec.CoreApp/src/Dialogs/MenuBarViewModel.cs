using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.CommonDialogs.ObjectModel;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Dialogs.AboutDialog;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.Resources;

namespace DraviTec.CoreApp.Dialogs
{
    /// <summary>
    /// View model behind the menu bar. Every command's can-execute reads the session, permissions,
    /// undo state and open tabs at the moment it is queried. So when any of these changes,
    /// ReevaluateCommandsCanExecute has to run, or the menu items keep their old enabled state.
    /// </summary>
    public class MenuBarViewModel : ViewModelBase, IMenuBarViewModel
    {
        #region Fields
        /// <summary>
        /// Holds one command per help menu entry. It is filled only once, in CreateLocalCommands,
        /// so entries that helpWrapService offers later never get a command.
        /// </summary>
        private readonly Dictionary<HelpMenuEntry, RalsatraCommand> helpFileCommands;
        private readonly IHelpWrapper helpWrapService;
        private bool authenticationDialogVisible;
        private IGlobalVariableService globalVariableService;
        private IEventAggregator eventAggregator;
        private int tabCount;
        private IXmlSerializationService xmlSerializationService;
        private ISessionController sessionController;
        private bool enableMenu;

        #endregion
        #region Constructor
        /// <summary>
        /// The constructor to instantiate the object with the dependency container.
        /// </summary>
        /// <param name="container">The unity container.</param>
        /// <param name="eventAggregator">DraviTec event aggregator service variable.</param>
        /// <param name="xmlSerializationService">Dravitec XML Serialization service.</param>
        /// <param name="sessionController">Session controller service object.</param>
        /// <param name="helpWrapService">Used for context sensitive help</param>
        public MenuBarViewModel(IUnityContainer container, IEventAggregator eventAggregator, IXmlSerializationService xmlSerializationService, ISessionController sessionController, IHelpWrapper helpWrapService)
            : base(container)
        {
            DisplayName = DraviTec.CoreApp.Resources.Labels.MenuBarViewModel_DisplayName_lbl;

            // This service is resolved from the container rather than injected. All undo and redo
            // checks, and the Save As check, read it each time they run.
            this.globalVariableService = container.Resolve<IGlobalVariableService>();
            this.eventAggregator = eventAggregator;
            this.xmlSerializationService = xmlSerializationService;
            this.sessionController = sessionController;
            this.helpWrapService = helpWrapService;

            // Must be created before CreateLocalCommands, which adds to it.
            helpFileCommands = new Dictionary<HelpMenuEntry, RalsatraCommand>();
            // Must run in the constructor. ReevaluateCommandsCanExecute dereferences every command
            // property, so a call before this point would throw.
            CreateLocalCommands();
        }
        #endregion

        #region Overreides
        /// <summary>
        /// Upon activation, Invoke the base class, as well as initialize values that
        /// are assigned by the parent.  Also resubscribes to events.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The menu is enabled on every activation. An ExclusiveDisplayEvent can turn it off
            // again while the view is active.
            EnableMenu = true;

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.OnActivate_Called_log, DisplayName));

            // These four subscriptions are paired with the Unsubscribe calls in OnDeactivate. They
            // pass the same method groups so that each Unsubscribe matches its Subscribe. If a
            // subscription is added here without a matching removal, the handler keeps firing
            // while the view is inactive.
            eventAggregator.GetEvent<UndoStateChangedEvent>().Subscribe(OnUndoStateChanged);
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Subscribe(OpenCloseExperiemnt);
            eventAggregator.GetEvent<SessionStateChangedEvent>().Subscribe(OnSessionStateChanged);
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);
            // Runs after subscribing because the session, undo or tab state may have changed while
            // the view was inactive and its handlers were detached.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Upon deactivation, Invoke the base class.  Unsubscribe from events that were
        /// registered on activation.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // A deactivated menu is always disabled, whatever the last ExclusiveDisplayEvent set.
            EnableMenu = false;

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName));

            eventAggregator.GetEvent<UndoStateChangedEvent>().Unsubscribe(OnUndoStateChanged);
            eventAggregator.GetEvent<OpenCloseExperimentEvent>().Unsubscribe(OpenCloseExperiemnt);
            eventAggregator.GetEvent<SessionStateChangedEvent>().Unsubscribe(OnSessionStateChanged);
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
            // Re-evaluation still runs after unsubscribing, so the items settle on the state as it
            // stood when the view was deactivated.
            ReevaluateCommandsCanExecute();
        }
        #endregion

        #region IMenuBar Members
        /// <summary>
        /// Gets the commands held in the container
        /// </summary>
        public IApplicationCommands Commands
        {
            get
            {
                // Resolved from the container on every read instead of being cached. Callers get
                // whatever registration is current.
                return Container.Resolve<IApplicationCommands>();
            }
        }

        ///<inherit-doc/>
        public bool AuthenticationDialogVisible
        {
            get
            {
                return authenticationDialogVisible;
            }
            set
            {
                if (authenticationDialogVisible != value)
                {
                    authenticationDialogVisible = value;
                    OnPropertyChanged("AuthenticationDialogVisible");
                }
            }
        }

        ///<inherit-doc/>
        public int TabCount
        {
            get
            {
                return tabCount;
            }
            set
            {
                if (tabCount != value)
                {
                    tabCount = value;
                    OnPropertyChanged("TabCount");
                }
            }
        }

        /// <summary>
        /// Compared with the exact, case-sensitive string "Experiment" by the Save and Save As
        /// checks. Setting this property raises no change notification. The save items only pick up
        /// a new value on the next re-evaluation.
        /// </summary>
        public string CurrentEnvironment { get; set; }

        /// <summary>
        /// Property which is used to enable/disable menu
        /// </summary>
        public bool EnableMenu
        {
            get
            {
                return enableMenu;
            }
            set
            {
                if (enableMenu != value)
                {
                    enableMenu = value;
                    OnPropertyChanged("EnableMenu");
                }
            }
        }
        #region private
        /// <summary>
        /// Undo State Changed Event Handler,which helps to update Properties when undo state has changed.
        /// </summary>
        /// <param name="empty"></param>
        private void OnUndoStateChanged(EmptyEventArgument empty)
        {
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// OpenClose Experiment event handler which helps to update Properties when experiment is opened or closed.
        /// </summary>
        /// <param name="args"></param>
        private void OpenCloseExperiemnt(OpenCloseExperimentEventArgs args)
        {
            // Save and Save As depend on TabCount. Re-evaluation therefore follows here even when
            // TabCount is unchanged and the setter raised no notification.
            TabCount = args.TabCount;
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// EventHandler to handle SessionStateChanged
        /// </summary>
        /// <param name="argument"></param>
        private void OnSessionStateChanged(Ralsatra.ApplicationFramework.Foundation.Composite.Security.SessionStateChangedEventArgument argument)
        {
            ReevaluateCommandsCanExecute();
        }

        #endregion
        #endregion


        #region Composite Commands
        /// <summary>
        /// RalsatraCommand to be executed upon plugin selections from Tools menu.
        /// This is a requirement from Parent View model.
        /// </summary>
        public RalsatraParameterCommand<IPluginModule> PluginMenuCommand { get; private set; }

        /// <summary>
        /// Gets the ShowAboutDialog.
        /// </summary>
        public RalsatraCommand ShowAboutDialog { get; private set; }

        #region Undo and Redo commands
        /// <summary>
        /// Gets the undo command object.
        /// </summary>
        public RalsatraCommand UndoCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the redo command object.
        /// </summary>
        public RalsatraCommand RedoCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the OpenExperiment command.
        /// </summary>
        public RalsatraCommand OpenExperiment
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the NewExperiment command.
        /// </summary>
        public RalsatraCommand NewExperiment
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the SaveExperimentFromMenu command.
        /// </summary>
        public RalsatraCommand SaveExperimentFromMenu
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the SaveAsExperimentFromMenu command.
        /// </summary>
        public RalsatraCommand SaveAsExperimentFromMenu
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CreateExperimentFromTemplate command.
        /// </summary>
        public RalsatraCommand CreateExperimentFromTemplate
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the GoHomeScreen command.
        /// </summary>
        public RalsatraCommand GoHomeScreenCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Exit command.
        /// </summary>
        public RalsatraCommand ExitCommand
        {
            get;
            private set;
        }

        public Dictionary<HelpMenuEntry, RalsatraCommand> HelpFileCommands
        {
            get
            {
                return helpFileCommands;
            }
        }

        public RalsatraCommand ContextSensitiveHelpCommand
        {
            get;
            private set;
        }
        #endregion
        #endregion


        #region Command methods and can executes

        #region ShowAboutDialog
        /// <summary>
        /// Execute method for the ShowAboutDialog Command
        /// </summary>
        /// <param name="empty"></param>
        private void OnShowAboutDialogCommandExecute(EmptyCommandArgument empty)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_Help_About));

            // Because there is no real easy way to completely close a QWindow, I have to constantly recrieate these modal dialogs.
            var aboutDialog = Container.Resolve<IAboutDialogViewModel>();

            aboutDialog.Show();
        }

        private static bool OnShowAboutDialogCommandCanExecute(EmptyCommandArgument empty)
        {
            return true;
        }
        #endregion


        #region Undo Command
        /// <summary>
        /// can execute undo command
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool OnUndoCommandCanExecute(EmptyCommandArgument obj)
        {
            // The permission is checked first, but the undo manager decides. Example: with an
            // active session and the permission, but CanUndo() false, the result is false. With no
            // active undo manager the item is always disabled.
            bool active = this.sessionController.IsSessionActive && this.sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");

            if (globalVariableService.ActiveUndoManager != null && globalVariableService.ActiveUndoManager.CanUndo())
            {
                return active;
            }

            return false;
        }

        /// <summary>
        /// executes undo command
        /// </summary>
        /// <param name="obj"></param>
        private void OnUndoCommandExecute(EmptyCommandArgument obj)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_Edit_Undo_lbl));

            // Starts as false and is published so that subscribers can set CanCancelUndoRedo. If
            // any subscriber sets it to true, this undo is skipped.
            var cancelundoargs = new CancelUndoEventArgs(false);
            Container.Resolve<IEventAggregator>().GetEvent<CancelUndoEvent>().Publish(cancelundoargs);
            // The undo manager is read again here because it can change between the can-execute
            // check and the click.
            if (globalVariableService.ActiveUndoManager != null && !cancelundoargs.CanCancelUndoRedo)
            {
                globalVariableService.ActiveUndoManager.Undo();
            }
            // Runs whether or not the undo happened. Undo moves the manager's position, so Undo
            // and Redo may both flip.
            ReevaluateCommandsCanExecute();
        }
        #endregion

        #region Redo Command
        /// <summary>
        /// canexecute redo command
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool OnRedoCommandCanExecute(EmptyCommandArgument obj)
        {
            // Same rule as undo: both the permission and CanRedo() must hold.
            bool active = this.sessionController.IsSessionActive && this.sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");

            if (globalVariableService.ActiveUndoManager != null && globalVariableService.ActiveUndoManager.CanRedo())
            {
                return active;
            }

            return false;
        }

        /// <summary>
        /// executes redo command
        /// </summary>
        /// <param name="obj"></param>
        private void OnRedoCommandExecute(EmptyCommandArgument obj)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_Edit_Redo_lbl));

            // Same veto as undo: a subscriber setting CanCancelUndoRedo to true skips the redo.
            var cancelundoargs = new CancelUndoEventArgs(false);
            Container.Resolve<IEventAggregator>().GetEvent<CancelUndoEvent>().Publish(cancelundoargs);
            if (globalVariableService.ActiveUndoManager != null && !cancelundoargs.CanCancelUndoRedo)
            {
                globalVariableService.ActiveUndoManager.Redo();
            }
            ReevaluateCommandsCanExecute();
        }
        #endregion

        #region OnOpenExperimentCanExecute
        /// <summary>
        /// CanExecute method for the File -> Open Command
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool OnOpenExperimentCanExecute(EmptyCommandArgument args)
        {
            return sessionController.IsSessionActive && sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");
        }
        #endregion

        #region OnOpenExperimentExecute
        /// <summary>
        /// Execute method for the File -> Open Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnOpenExperimentExecute(EmptyCommandArgument args)
        {
            // Publish a ConfigurationDeactivateEvent
            DeactivateLabwareManagerEventArguments lcargs = new DeactivateLabwareManagerEventArguments();
            // Every screen that can block navigation is asked in a fixed order: labware manager,
            // settings, work table, run. The first one that vetoes stops the sequence, so later
            // screens are never asked and nothing is opened. The same four steps are repeated in
            // New, From Template, the plug-in command and Home. A screen added to this chain has
            // to be added to all five.
            eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Publish(lcargs);

            // if we want to cancel navigation off of the configuration view, break out.
            if (lcargs.CancelDeactivation)
            {
                return;
            }

            DeactivateSettingsEventArgs psargs = new DeactivateSettingsEventArgs();
            eventAggregator.GetEvent<DeactivateSettingsEvent>().Publish(psargs);

            // if we want to cancel navigation off of the config wrapper view, break out.
            if (psargs.CancelDeactivation)
            {
                return;
            }

            // Here and for the run check, a flag of true on the returned arguments stops
            // navigation, just as CancelDeactivation does for the first two.
            DeactivateWorkTableCheckEventArgs worktableArgs = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(worktableArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (worktableArgs.IsCancelWorkTablePlan)
            {
                return;
            }

            DeactivateRunCheckEventArgs runArgs = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(runArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (runArgs.IsDeactivateRun)
            {
                return;
            }

            // Logged only after every screen has agreed to let go, so a vetoed click leaves no
            // entry.
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_OpenExperiment_lbl));

            // The open request goes out only after all four checks pass.
            eventAggregator.GetEvent<Infrastructure.Events.ExperimentHandling.OpenExperimentEvent>().Publish(new Infrastructure.Events.ExperimentHandling.OpenExperimentEventArgs());
        }


        #endregion


        #region OnNewExperimentCanExecute
        /// <summary>
        /// CanExecute method for the File -> NEw Command
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool OnNewExperimentCanExecute(EmptyCommandArgument args)
        {
            return sessionController.IsSessionActive && sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");
        }
        #endregion

        #region OnNewExperimentEecute
        /// <summary>
        /// Execute method for the File -> New Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnNewExperimentEecute(EmptyCommandArgument args)
        {
            // Publish a ConfigurationDeactivateEvent
            DeactivateLabwareManagerEventArguments lcargs = new DeactivateLabwareManagerEventArguments();
            // Runs the same four checks as File > Open.
            eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Publish(lcargs);

            // if we want to cancel navigation off of the configuration view, break out.
            if (lcargs.CancelDeactivation)
            {
                return;
            }

            DeactivateSettingsEventArgs psargs = new DeactivateSettingsEventArgs();
            eventAggregator.GetEvent<DeactivateSettingsEvent>().Publish(psargs);

            // if we want to cancel navigation off of the config wrapper view, break out.
            if (psargs.CancelDeactivation)
            {
                return;
            }

            DeactivateWorkTableCheckEventArgs worktableArgs = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(worktableArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (worktableArgs.IsCancelWorkTablePlan)
            {
                return;
            }

            DeactivateRunCheckEventArgs runArgs = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(runArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (runArgs.IsDeactivateRun)
            {
                return;
            }
        }
        #endregion

        #region OnCreateNewExperimentFromTemplateCanExecute
        /// <summary>
        /// CanExecute method for the File -> New Command
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool OnCreateNewExperimentFromTemplateCanExecute(EmptyCommandArgument args)
        {
            // Same permission as Open and New. A template can be started without any tab being
            // open.
            return sessionController.IsSessionActive && sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");
        }
        #endregion

        #region OnCreateNewExperimentFromTemplateExecute
        /// <summary>
        /// Execute method for the File -> New Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnCreateNewExperimentFromTemplateExecute(EmptyCommandArgument args)
        {
            // Publish a ConfigurationDeactivateEvent
            DeactivateLabwareManagerEventArguments lcargs = new DeactivateLabwareManagerEventArguments();
            eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Publish(lcargs);

            // if we want to cancel navigation off of the configuration view, break out.
            if (lcargs.CancelDeactivation)
            {
                return;
            }

            DeactivateSettingsEventArgs psargs = new DeactivateSettingsEventArgs();
            eventAggregator.GetEvent<DeactivateSettingsEvent>().Publish(psargs);

            // if we want to cancel navigation off of the config wrapper view, break out.
            if (psargs.CancelDeactivation)
            {
                return;
            }

            DeactivateWorkTableCheckEventArgs worktableArgs = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(worktableArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (worktableArgs.IsCancelWorkTablePlan)
            {
                return;
            }

            DeactivateRunCheckEventArgs runArgs = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(runArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (runArgs.IsDeactivateRun)
            {
                return;
            }

            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_Create_NewExperiment_Template_lbl));

            // Published with an empty string and null, after all four checks pass.
            Container.Resolve<IEventAggregator>().GetEvent<CreateExperimentFromTemplateEvent>().Publish(new CreateExperimentFromTemplateEventArgs(string.Empty, null));
        }
        #endregion


        #region OnSaveExperimentFromMenuCanExecute
        /// <summary>
        /// CanExecute method for the File -> Save Command
        /// </summary>
        /// <param name="argument"></param>
        /// <returns></returns>
        private bool OnSaveExperimentFromMenuCanExecute(EmptyCommandArgument argument)
        {
            // Save needs at least one open tab while in the experiment environment. With zero tabs
            // the result is false whatever CurrentEnvironment holds. A null CurrentEnvironment
            // also gives false.
            if (TabCount > 0)
            {
                if (CurrentEnvironment == "Experiment")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;

        }
        #endregion

        #region OnSaveExperimentFromMenuExecute
        /// <summary>
        /// Execute method for the File -> Save Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnSaveExperimentFromMenuExecute(EmptyCommandArgument args)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_SaveExperiment_lbl));

            eventAggregator.GetEvent<SaveExperimentFromMenuEvent>().Publish(new SaveExperimentFromMenuEventArgs());
        }
        #endregion

        #region OnSaveAsExperimentFromMenuCanExecute
        /// <summary>
        /// CanExecute method for the File -> SaveAs Command
        /// </summary>
        /// <param name="argument"></param>
        /// <returns></returns>
        private bool OnSaveAsExperimentFromMenuCanExecute(EmptyCommandArgument argument)
        {
            // This check comes first, so an experiment in progress disables Save As even with open
            // tabs in the experiment environment. Save has no such check.
            if (globalVariableService.ActiveExperimentStatus == ExperimentStatus.InProgress)
            {
                return false;
            }

            if (TabCount > 0)
            {
                if (CurrentEnvironment == "Experiment")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;

        }
        #endregion

        #region OnSaveAsExperimentFromMenuExecute
        /// <summary>
        /// Execute method for the File -> SaveAs Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnSaveAsExperimentFromMenuExecute(EmptyCommandArgument args)
        {
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, DraviTec.CoreApp.Resources.Labels.Menu_SaveAs_Experiment_lbl));

            eventAggregator.GetEvent<SaveAsExperimentFromMenuEvent>().Publish(new SaveAsExperimentFromMenuEventArgs());
        }
        #endregion

        #region OnRaiseRightNavigationEventCanExecute
        /// <summary>
        /// CanExecute method for the Command related to a plugin selection from tools menu.
        /// This is a requirement from the Parent ViewModel.
        /// </summary>
        /// <param name="argument"></param>
        /// <returns></returns>
        private bool OnPluginMenuCommandCanExecute(IPluginModule argument)
        {
            // The selected plug-in is not inspected. Only the session and permission decide.
            return sessionController.IsSessionActive && sessionController.CurrentUserHasPermission("mayEnterExperimentEnvironment");
        }
        #endregion

        #region OnRaiseRightNavigationEventExecute
        /// <summary>
        /// Execute method for the Command related to a plugin selection from tools menu.
        /// This is a requirement from the Parent ViewModel.
        /// </summary>
        /// <param name="argument"></param>
        private void OnPluginMenuCommandExecute(IPluginModule argument)
        {
            // Publish a ConfigurationDeactivateEvent
            DeactivateLabwareManagerEventArguments lcargs = new DeactivateLabwareManagerEventArguments();
            eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Publish(lcargs);

            // if we want to cancel navigation off of the configuration view, break out.
            if (lcargs.CancelDeactivation)
            {
                return;
            }

            DeactivateSettingsEventArgs psargs = new DeactivateSettingsEventArgs();
            eventAggregator.GetEvent<DeactivateSettingsEvent>().Publish(psargs);

            // if we want to cancel navigation off of the config wrapper view, break out.
            if (psargs.CancelDeactivation)
            {
                return;
            }

            DeactivateWorkTableCheckEventArgs worktableArgs = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(worktableArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (worktableArgs.IsCancelWorkTablePlan)
            {
                return;
            }

            DeactivateRunCheckEventArgs runArgs = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(runArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (runArgs.IsDeactivateRun)
            {
                return;   
            }

            // argument is dereferenced, so the command must always be invoked with a plug-in
            // module.
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.ButtonClicked_log, argument.DisplayName));
            // If PluginKey is not an AppPluginKey, the cast gives null and the create event
            // carries null.
            AppPluginKey testkey = argument.PluginKey as AppPluginKey;
            // The create request goes out only after all four screens agree.
            Container.Resolve<IEventAggregator>().GetEvent<CreateNewExperimentEvent>().Publish(new CreateNewExperimentEventArgs(testkey));
        }
        #endregion

        #region OnGoHomeScreenCommandCanExecute
        /// <summary>
        /// CanExecute method for the goToHome Command
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool OnGoHomeScreenCommandCanExecute(EmptyCommandArgument args)
        {
            // Home uses its own permission, mayEnterHomeEnvironment. A user may reach Home without
            // being allowed into experiments, and the other way round.
            return sessionController.IsSessionActive && sessionController.CurrentUserHasPermission("mayEnterHomeEnvironment");
        }
        #endregion


        #region OnGoHomeScreenCommandExecute
        /// <summary>
        /// Execute method for the goToHome Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnGoHomeScreenCommandExecute(EmptyCommandArgument args)
        {
            // Publish a ConfigurationDeactivateEvent
            DeactivateLabwareManagerEventArguments lcargs = new DeactivateLabwareManagerEventArguments();
            // Same four-step veto sequence as Open. The switch to "Home" is published only if none
            // of the four screens objects.
            eventAggregator.GetEvent<DeactivateLabwareManagerEvent>().Publish(lcargs);

            // if we want to cancel navigation off of the configuration view, break out.
            if (lcargs.CancelDeactivation)
            {
                return;
            }

            DeactivateSettingsEventArgs psargs = new DeactivateSettingsEventArgs();
            eventAggregator.GetEvent<DeactivateSettingsEvent>().Publish(psargs);

            // if we want to cancel navigation off of the config wrapper view, break out.
            if (psargs.CancelDeactivation)
            {
                return;

            }

            DeactivateWorkTableCheckEventArgs worktableArgs = new DeactivateWorkTableCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Publish(worktableArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (worktableArgs.IsCancelWorkTablePlan)
            {
                return;
            }

            DeactivateRunCheckEventArgs runArgs = new DeactivateRunCheckEventArgs(false);
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(runArgs);

            // if we want to cancel navigation off of the runwrapper view, break out.
            if (runArgs.IsDeactivateRun)
            {
              return;
            }

            // Publish a switch event.

            eventAggregator.GetEvent<Infrastructure.Events.ExperimentHandling.SwitchEnvironmentEvent>().Publish(new Infrastructure.Events.ExperimentHandling.SwitchEnvironmentArguments("Home"));
            // Log the action
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.CoreApp.Resources.LogMessages.MessageKeys.OnActivate_Called_log, DraviTec.CoreApp.Resources.Labels.Menu_View_GoHomeScreen_lbl));
        }
        #endregion

        #region OnExitCommandCanExecute

        /// <summary>
        /// CanExecute method for the File -> Exit Command
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool OnExitCommandCanExecute(EmptyCommandArgument args)
        {
            // Exit is always enabled, even without a session. Any closing checks are left to
            // ApplicationCloseBehavior.
            return true;
        }
        #endregion

        #region OnExitCommandExecute
        /// <summary>
        /// Execute method for the File -> Exit Command.
        /// </summary>
        /// <param name="args"></param>
        private void OnExitCommandExecute(EmptyCommandArgument args)
        {
            // A new close behavior is created for each click; no instance is kept between exits.
            ApplicationCloseBehavior behaviorClose = new ApplicationCloseBehavior();
            behaviorClose.ApplicationClose();
        }
        #endregion

        #endregion Command methods and can executes
        #region Private methods

        /// <summary>
        /// Create local commands object in this ViewModel.
        /// </summary>
        private void CreateLocalCommands()
        {
            ShowAboutDialog = new RalsatraCommand(this, OnShowAboutDialogCommandExecute, OnShowAboutDialogCommandCanExecute);
            PluginMenuCommand = new RalsatraParameterCommand<IPluginModule>(this, OnPluginMenuCommandExecute, OnPluginMenuCommandCanExecute);
            UndoCommand = new RalsatraCommand(this, OnUndoCommandExecute, OnUndoCommandCanExecute);
            RedoCommand = new RalsatraCommand(this, OnRedoCommandExecute, OnRedoCommandCanExecute);
            OpenExperiment = new RalsatraCommand(this, OnOpenExperimentExecute, OnOpenExperimentCanExecute);
            NewExperiment = new RalsatraCommand(this, OnNewExperimentEecute, OnNewExperimentCanExecute);
            SaveExperimentFromMenu = new RalsatraCommand(this, OnSaveExperimentFromMenuExecute, OnSaveExperimentFromMenuCanExecute);
            SaveAsExperimentFromMenu = new RalsatraCommand(this, OnSaveAsExperimentFromMenuExecute, OnSaveAsExperimentFromMenuCanExecute);
            CreateExperimentFromTemplate = new RalsatraCommand(this, OnCreateNewExperimentFromTemplateExecute, OnCreateNewExperimentFromTemplateCanExecute);
            GoHomeScreenCommand = new RalsatraCommand(this, OnGoHomeScreenCommandExecute, OnGoHomeScreenCommandCanExecute);
            ExitCommand = new RalsatraCommand(this, OnExitCommandExecute, OnExitCommandCanExecute);
            ContextSensitiveHelpCommand = new RalsatraCommand(this, OnContextSensitiveHelpCommandExecute, OnContextSensitiveHelpCommandCanExecute);

            // Runs once, during construction. The menu keeps the entries available at this moment.
            foreach (var entry in helpWrapService.HelpMenuEntries)
            {
                // The copy keeps each lambda bound to its own entry, so every menu item opens its
                // own help context.
                HelpMenuEntry currentEntry = entry;
                // Help file items are always enabled, independent of session or permissions.
                RalsatraCommand temp = new RalsatraCommand(this, (empty => helpWrapService.ShowHelpFile(currentEntry.GlobalContext)), (empty => true));
                // Dictionary.Add throws on a duplicate key. Two equal entries in HelpMenuEntries
                // would stop construction.
                helpFileCommands.Add(currentEntry, temp);
            }
        }

        /// <summary>
        /// Context help is always enabled, even when no view has focus.
        /// </summary>
        private bool OnContextSensitiveHelpCommandCanExecute(EmptyCommandArgument arg)
        {
            return true;
        }

        private void OnContextSensitiveHelpCommandExecute(EmptyCommandArgument obj)
        {
            // The focused view is used only if it is a QiaViewBase. Otherwise, or when nothing has
            // focus, currentView is null.
            var currentView = FocusViewHelper.GetViewWithFocus() as QiaViewBase;
            // Stays null when no suitable view has focus, and HelpCommand then receives null
            // instead of a context and topic.
            HelpCommandParameter parameter = null;

            if (currentView != null)
            {
                // The global context and topic are read from the attached ContextHelp properties
                // of the focused view.
                parameter = new HelpCommandParameter(Ralsatra.Theme.AttachedProperties.ContextHelp.GetGlobalContext(currentView), Ralsatra.Theme.AttachedProperties.ContextHelp.GetTopic(currentView));
            }

            HelpCommand.Execute(parameter);
        }
        /// <summary>
        /// Re-evaluates all the can execute methods of the object.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base class re-evaluates its own commands first. Every command created in
            // CreateLocalCommands must be listed below, or its menu item keeps a stale enabled
            // state.
            base.ReevaluateCommandsCanExecute();
            RedoCommand.RaiseCanExecuteChanged();
            UndoCommand.RaiseCanExecuteChanged();
            SaveExperimentFromMenu.RaiseCanExecuteChanged();
            SaveAsExperimentFromMenu.RaiseCanExecuteChanged();
            ShowAboutDialog.RaiseCanExecuteChanged();
            PluginMenuCommand.RaiseCanExecuteChanged();
            OpenExperiment.RaiseCanExecuteChanged();
            NewExperiment.RaiseCanExecuteChanged();
            CreateExperimentFromTemplate.RaiseCanExecuteChanged();
            GoHomeScreenCommand.RaiseCanExecuteChanged();
            ExitCommand.RaiseCanExecuteChanged();
            ContextSensitiveHelpCommand.RaiseCanExecuteChanged();

            // Help file commands always return true, but they are refreshed too so bindings stay
            // consistent with the rest of the menu.
            foreach (var helpCommand in helpFileCommands)
            {
                helpCommand.Value.RaiseCanExecuteChanged();
            }
        }

        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // Another display can claim or release exclusive access. The menu follows that flag
            // until the next activation or deactivation sets it again.
            EnableMenu = args.EnableAccess;
            // Re-evaluation follows so the item states are recomputed together with the new menu
            // access.
            ReevaluateCommandsCanExecute();
        }
        #endregion

    }
}
