using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Microsoft.Practices.Composite.Events;
using Unity;

namespace DraviTec.CoreApp.Infrastructure.BaseClasses
{
    /// <summary>
    /// The wizard page of a service workflow. The page shows, per state of its controller, a header
    /// and a body text, offers the controller's permitted triggers as
    /// <see cref="PerformTransitionCommand"/> and restarts the workflow with
    /// <see cref="RestartWorkflowCommand"/>. While the workflow runs, the page may not be left.
    /// </summary>
    public abstract class WorkflowViewModelBase<TState, TTrigger> : WizardPageViewModelBase
    {
        private bool isWorkflowRunning;

        protected WorkflowViewModelBase(IUnityContainer container)
            : base(container)
        {
            this.HeaderTexts = new Dictionary<TState, string>();
            this.BodyTexts = new Dictionary<TState, string>();
            this.InitializeHeaderTexts();
            this.InitializeBodyTexts();
        }

        public RalsatraCommand<TTrigger> PerformTransitionCommand { get; private set; }

        public RalsatraCommand RestartWorkflowCommand { get; private set; }

        public Dictionary<TState, string> HeaderTexts { get; private set; }

        public Dictionary<TState, string> BodyTexts { get; private set; }

        /// <summary>
        /// Gets the main header of the page: the header of its initial state (the state enum's
        /// first value).
        /// </summary>
        public string HeaderMainText
        {
            get
            {
                string text;
                return this.HeaderTexts.TryGetValue(default(TState), out text) ? text : null;
            }
        }

        /// <summary>
        /// Gets the event aggregator the page subscribes to.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return this.Container.Resolve<IEventAggregator>(); }
        }

        public abstract bool IsInInitialState { get; }

        public abstract bool IsInFinalState { get; }

        /// <summary>
        /// Gets a value indicating whether the page may be left (the workflow is not running).
        /// </summary>
        public bool IsNavigationAllowed
        {
            get { return !this.isWorkflowRunning; }
        }

        /// <summary>
        /// Gets a value indicating whether the wizard may go back from the page (the workflow is
        /// not running).
        /// </summary>
        public bool IsNavigationBack
        {
            get { return !this.isWorkflowRunning; }
        }

        /// <summary>
        /// Sets up the page once it is prepared; a derived page subscribes to its controller here.
        /// </summary>
        public virtual void Initialize()
        {
        }

        protected virtual void InitializeHeaderTexts()
        {
        }

        protected virtual void InitializeBodyTexts()
        {
        }

        protected virtual void CreateLocalCommands()
        {
            this.PerformTransitionCommand = new RalsatraCommand<TTrigger>(this, this.OnPerformTransitionCommand, this.OnPerformTransitionCanExecute);
            this.RestartWorkflowCommand = new RalsatraCommand(this, this.OnRestartWorkflowCommand, this.OnRestartWorkflowCommandCanExecute);
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            if (this.PerformTransitionCommand != null)
            {
                this.PerformTransitionCommand.RaiseCanExecuteChanged();
                this.RestartWorkflowCommand.RaiseCanExecuteChanged();
            }
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            this.Initialize();
        }

        protected abstract void OnPerformTransitionCommand(TTrigger trigger);

        protected abstract bool OnPerformTransitionCanExecute(TTrigger trigger);

        protected abstract void OnRestartWorkflowCommand(EmptyCommandArgument args);

        protected abstract bool OnRestartWorkflowCommandCanExecute(EmptyCommandArgument args);

        /// <summary>
        /// The workflow has left its initial state: the page may not be left until it ends.
        /// </summary>
        protected void WorkflowStarted()
        {
            this.SetWorkflowRunning(true);
        }

        /// <summary>
        /// The workflow has reached a final state: the page may be left again.
        /// </summary>
        protected void WorkflowEnded()
        {
            this.SetWorkflowRunning(false);
        }

        private void SetWorkflowRunning(bool running)
        {
            this.isWorkflowRunning = running;
            this.OnPropertyChanged("IsNavigationAllowed");
            this.OnPropertyChanged("IsNavigationBack");
            this.OnNavigationRelatedStateChanged();
            this.ReevaluateCommandsCanExecute();
        }
    }
}
