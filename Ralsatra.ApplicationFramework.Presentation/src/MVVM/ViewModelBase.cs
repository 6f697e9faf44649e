namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    using Unity;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using LogMessageKeys = Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages.MessageKeys;
    using TechnicalMessageKeys = Ralsatra.ApplicationFramework.Presentation.Resources.TechnicalMessages.MessageKeys;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Microsoft.Practices.Composite.Regions;
    using Stateless;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;

    /// <summary>
    /// Base class for all View Models implementing the state machine.
    /// Implements though the behavior of the interfaces IViewModel, 
    /// INotifyPropertyChanged, IDisposable. Those will not be explicetely 
    /// implemented in this class but in derived classes by deriving the
    /// view model from this base class.
    /// Any domain specific behavior will have to be provided by those
    /// View Model classes, too.
    /// </summary>
    /// <seealso cref="Ralsatra.ApplicationFramework.Foundation.Model.ValidationBase" />
    /// <seealso cref="Ralsatra.ApplicationFramework.Presentation.MVVM.IViewModel" />
    public abstract class ViewModelBase : ValidationBase, IViewModel
    {
        private readonly IUnityContainer container;

        private StateMachine<ViewModelState, ViewModelStateTrigger> viewModelStateMachine;

        private IRalsatraLoggerFacade logger;

        private IHelpWrapper helpWrapper;

        private string displayName;

        private readonly Dictionary<string, ViewValidationError> viewValidationErrors = new Dictionary<string, ViewValidationError>();

        private bool userCanActivate = true;

        private PrepareTriggerArguments prepareArguments;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase"/> class.
        /// </summary>
        /// <param name="container">IUntiContainer instance. Needs to be provided
        /// bu derived classes.</param>
        protected ViewModelBase(IUnityContainer container)
        {
            this.container = container;
            this.ConfigureViewModelStateMachine();
            CreateLocalCommands();
        }

        /// <summary>
        /// Gets the Region Manager of the Scoped Region (in which the View is shown)
        /// </summary>
        public IRegionManager ScopedRegionManager { get; protected set; }

        protected IRegionManager ExternalRegionManager { get; set; }

        protected string TargetRegionName { get; set; }

        /// <summary>
        /// Gets or sets the function to retrieve the associated view type
        /// </summary>
        public Func<Type> GetAssociatedViewType { get; set; }

        protected IView CreateAssociatedView()
        {
            // GetAssociatedViewType must be assigned before Prepare. The type resolved from the
            // container must implement IView, or the cast throws.
            return (IView)this.Container.Resolve(this.GetAssociatedViewType());
        }

        protected void WireViewAndViewModel(IView view)
        {
            // Both sides are linked here, and UnwireViewAndViewModel clears both. View must still
            // be set when that method runs.
            this.View = view;
            view.ViewModel = this;
        }

        protected void UnwireViewAndViewModel()
        {
            this.View.ViewModel = null;
            this.View = null;
        }

        /// <summary>
        /// Configures the ViewModel internal state machine.
        /// For state transition a trigger automatically calls
        /// the corresponding method (OnActivate, OnDeactivate...).
        /// </summary>
        private void ConfigureViewModelStateMachine()
        {
            this.viewModelStateMachine = new StateMachine<ViewModelState, ViewModelStateTrigger>(ViewModelState.Created);

            // Disposed permits no trigger, so every later Fire on this machine throws.
            this.viewModelStateMachine.Configure(ViewModelState.Disposed)
                .OnEntry(this.LogState)
                .OnEntry(this.OnViewModelStateChanged);

            // Disposing is transient: its entry action fires DisposeFinished itself, so after
            // Fire(Dispose) returns the machine is already in Disposed. If
            // OnPrepareDisposeInternally throws, DisposeFinished is not fired. Only the resting
            // states (Created, Prepared, Active, Disposed) log and raise ViewModelStateChanged.
            this.viewModelStateMachine.Configure(ViewModelState.Disposing)
                .OnEntry(() =>
                {
                    this.OnPrepareDisposeInternally();
                    this.viewModelStateMachine.Fire(ViewModelStateTrigger.DisposeFinished);
                })
                .Permit(ViewModelStateTrigger.DisposeFinished, ViewModelState.Disposed);

            this.viewModelStateMachine.Configure(ViewModelState.Created)
                .OnEntry(this.LogState)
                .OnEntry(this.OnViewModelStateChanged)
                .Permit(ViewModelStateTrigger.Dispose, ViewModelState.Disposing)
                .Permit(ViewModelStateTrigger.Prepare, ViewModelState.Preparing);

            // Releasing leads back to Created rather than to Disposed, so a released instance can
            // be prepared again.
            this.viewModelStateMachine.Configure(ViewModelState.Releasing)
                .OnEntry(() =>
                {
                    this.OnRelease();
                    this.viewModelStateMachine.Fire(ViewModelStateTrigger.ReleaseFinished);
                })
                .Permit(ViewModelStateTrigger.ReleaseFinished, ViewModelState.Created);

            // Preparing is entered only through the Prepare trigger and reads prepareArguments set
            // by Prepare. Release is permitted here as well as in Prepared, so an instance whose
            // entry work did not reach PrepareFinished still has a way out.
            this.viewModelStateMachine.Configure(ViewModelState.Preparing)
                .OnEntryFrom(
                    ViewModelStateTrigger.Prepare,
                    () =>
                    {
                        this.OnPrepareInternal(this.prepareArguments.RegionManager, this.prepareArguments.RegionName, this.prepareArguments.CreateScopedRegion);
                        this.viewModelStateMachine.Fire(ViewModelStateTrigger.PrepareFinished);
                    })
                .Permit(ViewModelStateTrigger.Release, ViewModelState.Releasing)
                .Permit(ViewModelStateTrigger.PrepareFinished, ViewModelState.Prepared);

            this.viewModelStateMachine.Configure(ViewModelState.Activating)
                .OnEntry(() =>
                {
                    this.OnActivate();
                    this.viewModelStateMachine.Fire(ViewModelStateTrigger.ActivateFinished);
                })
                .Permit(ViewModelStateTrigger.Deactivate, ViewModelState.Deactivating)
                .Permit(ViewModelStateTrigger.ActivateFinished, ViewModelState.Active);

            // OnBeforeDeactivate runs first so that the view can commit pending edits through
            // CommitPendingChangesRequested before OnDeactivate sees the data.
            this.viewModelStateMachine.Configure(ViewModelState.Deactivating)
                .OnEntry(() =>
                {
                    this.OnBeforeDeactivate();
                    this.OnDeactivate();
                    this.viewModelStateMachine.Fire(ViewModelStateTrigger.DeactivateFinished);
                })
                .Permit(ViewModelStateTrigger.DeactivateFinished, ViewModelState.Prepared);

            this.viewModelStateMachine.Configure(ViewModelState.Prepared)
                .OnEntry(this.LogState)
                .OnEntry(this.OnViewModelStateChanged)
                .Permit(ViewModelStateTrigger.Dispose, ViewModelState.Disposing)
                .Permit(ViewModelStateTrigger.Activate, ViewModelState.Activating)
                .Permit(ViewModelStateTrigger.Release, ViewModelState.Releasing);

            this.viewModelStateMachine.Configure(ViewModelState.Active)
                .OnEntry(this.LogState)
                .OnEntry(this.OnViewModelStateChanged)
                .Permit(ViewModelStateTrigger.Dispose, ViewModelState.Disposing)
                .Permit(ViewModelStateTrigger.Deactivate, ViewModelState.Deactivating);
        }

        /// <summary>
        /// Gets the state of the ViewModel.
        /// </summary>
        public ViewModelState State
        {
            get
            {
                return this.viewModelStateMachine.State;
            }
        }

        /// <summary>
        /// Prepare operation creating the view and bringing it into the desired
        /// state for activation.
        /// </summary>
        /// <param name="regionManager">Foreign region manager for establishing the view into the target region.</param>
        /// <exception cref="InvalidOperationException">Thrown if the current state does not permit preparing.</exception>
        public void Prepare(IRegionManager regionManager)
        {
            this.Prepare(regionManager, null, false);
        }

        public void Prepare(IRegionManager regionManager, string regionName)
        {
            this.Prepare(regionManager, regionName, false);
        }

        public void Prepare(IRegionManager regionManager, string regionName, bool createScopedRegion)
        {
            // The entry action of Preparing takes no parameters, so the arguments travel through
            // this field. It must be assigned before the trigger is fired. It is overwritten on
            // every call, even when Fire then throws because the state does not permit preparing.
            this.prepareArguments = new PrepareTriggerArguments()
            {
                RegionManager = regionManager,
                RegionName = regionName,
                CreateScopedRegion = createScopedRegion
            };

            this.viewModelStateMachine.Fire(ViewModelStateTrigger.Prepare);
    }

        /// <summary>
        /// Gets a value indicating whether this instance can be prepared.
        /// CanPrepare will return <c>true</c> if the current view model state
        /// allows for a State transition to the state Prepared and <c>false</c> otherwise.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this View Model can be prepared.; otherwise false.
        /// </value>
        public bool CanPrepare
        {
            get
            {
                // This is true only in Created, the one state that permits Prepare.
                return this.viewModelStateMachine.CanFire(ViewModelStateTrigger.Prepare);
            }
        }

        /// <summary>
        /// Activate operation making the view model and its associated
        /// view visible to the user.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the current state does not permit activating.</exception>
        public void Activate()
        {
            this.viewModelStateMachine.Fire(ViewModelStateTrigger.Activate);
        }

        /// <summary>
        /// Gets a value indicating whether this View Model can be activated (the state transition to the state active is allowed).
        /// Please be aware that the View Model State may permit the transition to the state Active but
        /// user rights can deny to show the View Model to the user.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this View Model can be activated; otherwise false.
        /// </value>
        public bool CanActivate
        {
            get
            {
                // Activate itself checks only the state machine, not UserCanActivate. Callers that
                // honour user rights must test this property first.
                return this.viewModelStateMachine.CanFire(ViewModelStateTrigger.Activate) && this.UserCanActivate;
            }
        }


        /// <summary>
        /// Deactivate operation making the view model and its associated
        /// view to be not visible to the user anymore.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the current state does not permit deactivating.</exception>
        public void Deactivate()
        {
            this.viewModelStateMachine.Fire(ViewModelStateTrigger.Deactivate);
        }

        /// <summary>
        /// Gets a value indicated whether this instance can be deactivated.
        /// The function will return true if the just transition to the state
        /// ViewModelState.Deactivating is allowed within the current state.
        /// Otherwise it will retrun false.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this View Model can be deactivated; otherwise false.
        /// </value>
        public bool CanDeactivate
        {
            get
            {
                return this.viewModelStateMachine.CanFire(ViewModelStateTrigger.Deactivate);
            }
        }


        /// <summary>
        /// Release operation releasing the view model and its associated
        /// view from the target region.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if the current state does not permit releasing.</exception>
        public void Release()
        {
            this.viewModelStateMachine.Fire(ViewModelStateTrigger.Release);
        }


        /// <summary>
        /// Gets a value indicating whether this instance can be released.
        /// The function will return true if the just transition to the state
        /// ViewModelState.Releasing is allowed within the current state.
        /// Otherwise it will retrun false.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can be released; otherwise false.
        /// </value>
        public bool CanRelease
        {
            get
            {
                return this.viewModelStateMachine.CanFire(ViewModelStateTrigger.Release);
            }
        }


        /// <summary>
        /// Occurs when the View Model state changes.
        /// </summary>
        public event EventHandler ViewModelStateChanged;

        private void OnViewModelStateChanged()
        {
            // IsActive is derived from State, so it is announced on every entry into a resting
            // state.
            this.OnPropertyChanged("IsActive");

            // The delegate is copied to a local so that a handler removed between the check and
            // the call cannot cause a null invocation.
            var viewModelStateChanged = this.ViewModelStateChanged;
            if (viewModelStateChanged != null)
            {
                viewModelStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the scoped region manager of the ViewModel changes.
        /// </summary>
        public event EventHandler ScopedRegionManagerChanged;

        private void OnScopedRegionManagerChanged()
        {
            var scopedRegionManagerChanged = this.ScopedRegionManagerChanged;
            if (scopedRegionManagerChanged != null)
            {
                scopedRegionManagerChanged(this, EventArgs.Empty);
            }
        }

        protected internal void OnBeforeDeactivate()
        {
            this.RequestCommitPendingChanges();
        }

        protected internal virtual void OnPrepareInternal(IRegionManager regionManager, string regionName, bool createScopedRegion)
        {
            this.ExternalRegionManager = regionManager;
            this.TargetRegionName = regionName;

            var view = this.CreateAssociatedView();
            this.WireViewAndViewModel(view);

            // The view is added to a region only when both a region manager and a region name are
            // given. With the single-argument Prepare the name is null, so the view is created and
            // wired but placed nowhere, and the external manager (possibly null) becomes the
            // scoped one.
            if (this.ExternalRegionManager != null && regionName != null)
            {
                // With createScopedRegion true the view gets its own region manager. Regions
                // defined inside the view then do not clash with those of other instances shown in
                // the same region.
                this.ScopedRegionManager = this.ExternalRegionManager.Regions[this.TargetRegionName].Add(this.View, null, createScopedRegion);
            }
            else
            {
                this.ScopedRegionManager = this.ExternalRegionManager;
            }
            // This is raised on every prepare, even when the resulting manager equals the previous
            // one.
            this.OnScopedRegionManagerChanged();

            // OnPrepare runs only after the view is created, wired and placed, and after
            // ScopedRegionManager is set.
            this.OnPrepare();
        }

        /// <summary>
        /// Override this method to execute custom work after the view
        /// is prepared and ready to be activated.
        /// </summary>
        protected virtual void OnPrepare()
        {
        }

        /// <summary>
        /// Override this method execute custom work when the
        /// state of the view model activating and the service
        /// state should be querried.
        /// </summary>
        protected virtual void OnActivate()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the user of this application
        /// has sufficient rights and can activate the service.
        /// </summary>
        /// <value>
        ///     <c>True</c> if the user is permitted otherwise <c>False</c>.
        /// </value>
        public bool UserCanActivate
        {
            get
            {
                return this.userCanActivate;
            }
            protected set
            {
                // Notifications are raised only on an actual change. CanActivate is notified as
                // well because its value depends on this property.
                if (value != this.userCanActivate)
                {
                    this.userCanActivate = value;
                    this.OnPropertyChanged("UserCanActivate");
                    this.OnPropertyChanged("CanActivate");
                }
            }
        }

        /// <summary>
        /// Gets information about whether the current View Model is active
        /// and a state transition to deactive can happen (at least from the 
        /// view model state perspective).
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active otherwise; <c>false</c>.
        /// </value>
        public bool IsActive
        {
            get
            {
                return this.State == ViewModelState.Active;
            }
        }

        /// <summary>
        /// Override this method execute custom work when the
        /// state of the view models service should deactivate.
        /// </summary>
        protected virtual void OnDeactivate()
        {
        }

        /// <summary>
        /// Overrride this method execute custom work when the
        /// state of the view model releaes and the system resource
        /// need to get freed but the state machine is still in use.
        /// </summary>
        protected virtual void OnRelease()
        {
            // This uses the same condition as OnPrepareInternal, so Remove is called only when the
            // view was actually added. Afterwards View is null, and the machine returns to
            // Created, from where a new Prepare resolves a fresh view.
            if (this.ExternalRegionManager != null && this.TargetRegionName != null)
            {
                this.ExternalRegionManager.Regions[this.TargetRegionName].Remove(this.View);
            }

            this.UnwireViewAndViewModel();
        }

        /// <summary>
        /// Override this method execute custom work when the
        /// state of the machine is entring the state disposing and all
        /// unmanaged resources need to be freed.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        protected void LogState()
        {
            var message = new RalsatraMessage(LogMessageKeys.ViewModelStateLogMessage, this.DisplayName, this.GetType().Name, this.State);
            this.GetLogger().Log(RalsatraLogLevel.Diagnostic, RalsatraLogCategory.Application, message);
        }

        public virtual void DumpState()
        {
            this.LogState();
        }

        [SuppressMessage("Microsoft.Design", "CA1024", Justification = "OL: This operation is named GetXYZ to state explictely an active operation that is beyond a simple property request.")]       
        public IRalsatraLoggerFacade GetLogger()
        {
            // The logger is resolved on first use and cached. The first resolution therefore
            // happens at the first resting-state entry that logs.
            if (this.logger == null)
            {
                this.logger = this.Container.Resolve<IRalsatraLoggerFacade>();
            }

            return this.logger;
        }

        /// <summary>
        /// Gets or sets the name of the associated with the view model and its associated view.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                if (value != this.displayName)
                {
                    this.displayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        public IView View { get; set; }

        protected IUnityContainer Container
        {
            get
            {
                return this.container;
            }
        }

        protected virtual void ReevaluateCommandsCanExecute()
        {
        }

        private void CreateLocalCommands()
        {
            this.HelpCommand = new RalsatraParameterCommand<HelpCommandParameter>(this, this.OnHelpCommand)
            {
                IsVisible = true
            };
        }

        public RalsatraParameterCommand<HelpCommandParameter> HelpCommand { get; private set; }

        private void OnHelpCommand(HelpCommandParameter parameter)
        {
            // The help wrapper is resolved lazily. When resolution fails, the failure is logged
            // and no help is shown. The field stays null, so the next call tries to resolve it
            // again.
            if (this.helpWrapper == null)
            {
                try
                {
                    this.helpWrapper = this.container.Resolve<IHelpWrapper>();
                }
                catch (ResolutionFailedException ex)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, ex);
                    this.GetLogger().Log(
                        RalsatraLogLevel.Warning,
                        RalsatraLogCategory.Application,
                        new RalsatraMessage(
                            TechnicalMessageKeys.ViewModelBase_HelpCalled_NoWrapper_msg,
                            this.DisplayName,
                            parameter != null ? parameter.HelpEntry : null,
                            parameter != null ? parameter.GlobalContext : null));
                    return;
                }
            }

            // If the parameter is missing, or either part of it is null or whitespace, general
            // help is shown instead of a topic.
            if (parameter == null || String.IsNullOrWhiteSpace(parameter.GlobalContext) || String.IsNullOrWhiteSpace(parameter.HelpEntry))
            {
                this.helpWrapper.ShowHelp();
                return;
            }

            this.helpWrapper.ShowHelpTopic(parameter.GlobalContext, parameter.HelpEntry);
        }

        /// <summary>
        /// Determines whether this instance has an active view validation error.
        /// </summary>
        /// <returns><c>true</c> if there is an active view error, <c>false</c> otherwise</returns>
        protected bool HasViewValidationError()
        {
            return this.viewValidationErrors.Count > 0;
        }

        /// <summary>
        /// Determines whether the view is free of validation errors.
        /// </summary>
        /// <returns><c>true</c> if there is no active view error, <c>false</c> otherwise</returns>
        protected bool IsViewValid()
        {
            return !this.HasViewValidationError();
        }

        /// <summary>
        /// The view is expected to answer this event by pushing its binding targets into the view
        /// model before the caller reads the values.
        /// </summary>
        public void FlushDataBinding()
        {
            this.OnForceDataBindingSourceUpdate();
        }

        public event EventHandler ForceDataBindingSourceUpdate;

        private void OnForceDataBindingSourceUpdate()
        {
            if (this.ForceDataBindingSourceUpdate != null)
            {
                this.ForceDataBindingSourceUpdate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Errors are keyed by Key, so adding one with an existing key replaces it. The argument
        /// and its Key must not be null. The hooks fire only when the set switches between empty
        /// and non-empty. For example, going from 0 to 1 error fires them; going from 1 to 2 does
        /// not.
        /// </summary>
        public void AddViewValidationError(ViewValidationError viewValidationError)
        {
            var hasErrors = this.HasViewValidationError();

            this.viewValidationErrors[viewValidationError.Key] = viewValidationError;

            if (hasErrors != this.HasViewValidationError())
            {
                this.ReevaluateCommandsCanExecute();
                this.OnViewValidationErrorAdded();
                this.OnViewValidationErrorChanged();
            }
        }

        /// <summary>
        /// Removing an unknown key changes nothing. The hooks fire only when the last error goes
        /// away, for example 1 → 0, not 2 → 1.
        /// </summary>
        public void RemoveViewValidationError(ViewValidationError viewValidationError)
        {
            var hasErrors = this.HasViewValidationError();

            if (this.viewValidationErrors.ContainsKey(viewValidationError.Key))
            {
                this.viewValidationErrors.Remove(viewValidationError.Key);
            }

            if (hasErrors != this.HasViewValidationError())
            {
                this.ReevaluateCommandsCanExecute();
                this.OnViewValidationErrorRemoved();
                this.OnViewValidationErrorChanged();
            }
        }

        protected virtual void OnViewValidationErrorAdded()
        {
        }

        protected virtual void OnViewValidationErrorRemoved()
        {
        }

        protected virtual void OnViewValidationErrorChanged()
        {
        }

        /// <summary>
        /// Always return false since view model state updates is independant per view and is already
        /// handled by view interaction validation handling and not the view model. 
        /// </summary>
        /// <returns> Always return false.</returns>
        protected override bool IsValidationActive()
        {
            return false;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting
        /// unmanaged resources.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063", Justification = "OL: Dispose(true) is implicetely called by the state machine. CodeAnalysis cannot detect this.")]
        public void Dispose()
        {
            // Dispose walks the machine through every remaining step from the current resting
            // state. Active already permits Dispose directly, but firing Deactivate and Release
            // first makes OnDeactivate and OnRelease run, so the view is removed from its region
            // and unwired before OnDispose. In Disposed or any transient state nothing is fired,
            // which makes a second Dispose call a no-op.
            if (this.State == ViewModelState.Active)
            {
                this.viewModelStateMachine.Fire(ViewModelStateTrigger.Deactivate);
                this.viewModelStateMachine.Fire(ViewModelStateTrigger.Release);
                this.viewModelStateMachine.Fire(ViewModelStateTrigger.Dispose);
            }
            else if (this.State == ViewModelState.Prepared)
            {
                this.viewModelStateMachine.Fire(ViewModelStateTrigger.Release);
                this.viewModelStateMachine.Fire(ViewModelStateTrigger.Dispose);
            }
            else if (this.State == ViewModelState.Created)
            {
                this.viewModelStateMachine.Fire(ViewModelStateTrigger.Dispose);
            }

            // This is called in every state, including when no trigger was fired, so the finalizer
            // never runs after Dispose().
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Signals the view model that the <see cref="View"/> belonging to this view model has been loaded and is now showing itself.
        /// Derived View Models can override <see cref="OnViewLoaded"/> to work with this information.
        /// Ideally, this should be used for things like Environment switching and other activities that require "smooth" UI Updates (custom focus logic etc).
        /// Note: For standard UI changes, please use the Bindings or the VisualStates for best results.
        /// </summary>
        public void ViewLoaded()
        {
            this.OnViewLoaded();
        }

        /// <summary>
        /// Called when the <see cref="View"/> has loaded and is now showing itself.
        /// This can be used to performing things like xamDataGrid column refresh etc.
        /// </summary>
        protected virtual void OnViewLoaded()
        {
        }

        /// <summary>
        /// Signals that a <see cref="ICommand"/> bound to a control in the <see cref="View"/> must be focused for keyboard input.
        /// E.g. the "Search" Button on a TextBox should have the input focus
        /// </summary>
        public event EventHandler<FocusForBoundCommandRequestedEventArgs> FocusForBoundCommandRequested;

        protected void RequestFocusForBoundCommand(ICommand command)
        {
            var focusForBoundCommandRequested = this.FocusForBoundCommandRequested;
            if (focusForBoundCommandRequested != null)
            {
                focusForBoundCommandRequested(this, new FocusForBoundCommandRequestedEventArgs(command));
            }
        }

        /// <summary>
        /// Indicates that pending changes in the view need to be commited to the viewmodel in a timely fashion.
        /// </summary>
        public event EventHandler CommitPendingChangesRequested;

        protected void RequestCommitPendingChanges()
        {
            var commitPendingChangesRequested = this.CommitPendingChangesRequested;
            if (commitPendingChangesRequested != null)
            {
                commitPendingChangesRequested(this, EventArgs.Empty);
            }
        }

        private void OnPrepareDisposeInternally()
        {
            // Disposal reached through the state machine always passes true, so OnDispose runs
            // there and the unmanaged-only hook does not.
            this.Dispose(true);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">It is called by the public Dispose() method and can be cleaned both managed and unmanaged objects. It is configured by true.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The isDisposed flag makes the cleanup run once, whether it is reached through the
            // state machine or through the finalizer.
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    this.OnDispose();
                }
                else
                {
                    // This is reached only on the finalizer path (disposing false).
                    OnDisposeUnmanagedResourcesOnly();
                }

                this.isDisposed = true;
            }
        }


        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="ViewModelBase"/> is reclaimed by garbage collection.
        /// </summary>
        /// <remarks>
        /// This method needs to be overridden to release unmanaged resources that depend on this
        /// instance being disposed.
        /// </remarks>
        protected virtual void OnDisposeUnmanagedResourcesOnly()
        {
        }

        private bool isDisposed;

        [SuppressMessage("Microsoft.Design", "CA1063", Justification = "Dispose(false) is immediately called in release builds. For debug builds a message with the finalized object is written first")]
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "OL: This method is just used in DEBUG builds. Localization is not required.")]
        ~ViewModelBase()
        {
            // The finalizer runs only if Dispose() never reached SuppressFinalize. In that case
            // only OnDisposeUnmanagedResourcesOnly is called, never OnDispose.
            Dispose(false);
        }

        /// <summary>
        /// Holds the Prepare arguments between the public call and the parameterless entry action
        /// of Preparing.
        /// </summary>
        private class PrepareTriggerArguments
        {
            public IRegionManager RegionManager { get; set; }

            public string RegionName { get; set; }

            public bool CreateScopedRegion { get; set; }
        }

    }
}
