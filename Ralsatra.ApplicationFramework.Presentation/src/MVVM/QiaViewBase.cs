namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using ApplicationFramework.Foundation.Logging;
    using ApplicationFramework.Internationalization;
    using ApplicationFramework.Presentation.Resources;
    using static ApplicationFramework.Presentation.Resources.LogMessages;
    using ApplicationFramework.Presentation.Utility;
    using CommonServiceLocator;
    using Theme.AttachedProperties;
    using Theme.Bindings;

    /// <summary>
    /// This User Control can be used as a DataTemplate for a View registered with the <see cref="IRegionManager"/>
    /// </summary>
    public class QiaViewBase : UserControl, IView
    {
        #region Fields

        private IViewModel viewModel;
        private RoutedEventHandler errorEventRoutedEventHandler;
        private RoutedEventHandler sourceUpdatedEventHandler;
        private RoutedEventHandler focusLostEventHandler;
        private bool initialLoadedHandled;
        private IRalsatraLoggerFacade logger;

        // IE 7 Hack to fix error with multi threaded Interopt (http://support.microsoft.com/kb/926399)
        private TextBox textBoxToLog;
        private string textBoxPathToLog;
        private string textBoxModelToLog;
        private string textBoxNewValueToLog;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="QiaViewBase"/> class.
        ///</summary>
        public QiaViewBase()
        {
            // These subscriptions are made once per instance and never removed.
            this.Loaded += this.ViewBaseLoaded;
            this.Unloaded += this.ViewBaseUnloaded;
            this.IsVisibleChanged += this.ViewBaseIsVisibleChanged;

            // Help routes up from the focused element, so it reaches this binding from any child
            // of the view.
            this.CommandBindings.Add(
                new CommandBinding(ApplicationCommands.Help, this.OnContextHelp, this.OnContextHelpCanExecute));
        }

        #endregion Constructor

        #region Finalizer

        /// <summary>
        /// Finalizes an instance of the <see cref="QiaViewBase"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063", Justification = "AB: Dispose(false) is immediately called in release builds. For debug builds a message with the finalized object is written first")]
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "AB: The fixed format rules are acceptable here. They are not meant for localization.")]
        ~QiaViewBase()
        {
        }

        #endregion Finalizer

        #region View handler methods

        /// <summary>
        /// Sets the event handlers for the QiaViewBase and the View Model. 
        /// </summary>
        /// <param name="newViewModel">The new view model.</param>
        protected virtual void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
        }

        /// <summary>
        /// Releases the event handlers for the QiaViewBase and the View Model. 
        /// </summary>
        /// <param name="oldViewModel">The old view model.</param>
        protected virtual void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
        }

        /// <summary>
        /// <p>Handles the ApplicationCommand Help.</p>
        /// Calls the HelpCommand on the ViewModel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void OnContextHelp(object sender, ExecutedRoutedEventArgs e)
        {
            // The sender is the element the CommandBinding is registered on, normally this view.
            QiaViewBase view = sender as QiaViewBase;

            if (view == null)
            {
                return;
            }

            // Both values come from attached properties on the view. CanExecute enables the
            // command only when neither is blank.
            HelpCommandParameter commandParameter = new HelpCommandParameter(
                ContextHelp.GetGlobalContext(view),
                ContextHelp.GetTopic(view));

            ViewModelBase viewModelBase = this.viewModel as ViewModelBase;
            if (viewModelBase != null)
            {
                viewModelBase.HelpCommand.Execute(commandParameter);
            }
        }

        /// <summary>
        /// <p>Handles the CanExecute for the ApplicationCommand Help.</p>
        /// Sets e.CanExecute to true, iff the GlobalContext and the Topic attached properties
        /// of the ViewBase are set.
        /// Override this method to perform different behavior.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.CanExecuteRoutedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnContextHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            QiaViewBase view = sender as QiaViewBase;

            if (view != null)
            {
                // Whitespace-only values count as not set.
                bool isGlobalContextSet = !string.IsNullOrWhiteSpace(ContextHelp.GetGlobalContext(view));
                bool isTopicSet = !string.IsNullOrWhiteSpace(ContextHelp.GetTopic(view));
                e.CanExecute = isTopicSet && isGlobalContextSet;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion

        #region ViewModel and model binding

        /// <summary>
        /// Sets the View's DataContext and establishes the correct events when setting a a new ViewModel.  this value is the same as the DataContext
        /// as well as the property that is bound
        /// </summary>
        public IViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }

            set
            {
                bool initializeNewViewModel = true;
                if (this.viewModel != null)
                {
                    // Do not remove and recreate event handlers when the same ViewModel instance is reused
                    if (ReferenceEquals(this.viewModel, value))
                    {
                        // Reassigning the same instance keeps the existing subscriptions and adds
                        // none, so each event reaches this view once. PreviewViewModelChanged
                        // still fires and DataContext is set again.
                        initializeNewViewModel = false;
                    }
                    else
                    {
                        this.viewModel.ForceDataBindingSourceUpdate -= this.OnForceDataBindingSourceUpdate;
                        this.viewModel.FocusForBoundCommandRequested -= this.OnFocusForBoundCommandRequested;
                        this.viewModel.ScopedRegionManagerChanged -= this.OnScopedRegionManagerChanged;
                        this.viewModel.CommitPendingChangesRequested -= this.OnCommitPendingChangesRequested;
                        // This runs before the field is replaced, so overrides that read ViewModel
                        // instead of the argument still see the old instance. BasicModalDialogView
                        // relies on this.
                        this.OnReleaseAllViewModelHandlers(this.viewModel);
                    }
                }

                // Preview subscribers get the old and new instance before the field and
                // DataContext change. For a reassignment, both arguments are the same object.
                this.OnPreviewViewModelChanged(this.viewModel, value);
                this.viewModel = value;
                // Assigning null sets a local null DataContext, which overrides any inherited one.
                this.DataContext = value;
                if (initializeNewViewModel && this.viewModel != null)
                {
                    this.viewModel.ForceDataBindingSourceUpdate += this.OnForceDataBindingSourceUpdate;
                    this.viewModel.FocusForBoundCommandRequested += this.OnFocusForBoundCommandRequested;
                    this.viewModel.ScopedRegionManagerChanged += this.OnScopedRegionManagerChanged;
                    this.viewModel.CommitPendingChangesRequested += this.OnCommitPendingChangesRequested;
                    // This runs after DataContext is set, so bindings already target the new view
                    // model when subclass handlers attach. It runs only for a new, non-null
                    // instance.
                    this.OnAddAllViewModelHandlers(this.viewModel);
                }
            }
        }
        #endregion ViewModel and Model binding

        #region Preview Events

        /// <summary>
        /// Occurs when the ViewModel is about to change.
        /// </summary>
        public event EventHandler<ViewModelChangedEventArgs> PreviewViewModelChanged;

        private void OnPreviewViewModelChanged(IViewModel oldViewModel, IViewModel newViewModel)
        {
            EventHandler<ViewModelChangedEventArgs> uiHandler = this.PreviewViewModelChanged;
            if (uiHandler != null)
            {
                uiHandler(this, new ViewModelChangedEventArgs(oldViewModel, newViewModel));
            }
        }
        #endregion

        #region Handlers for calls from the ViewModel

        private void OnCommitPendingChangesRequested(object sender, EventArgs e)
        {
            this.OnCommitPendingChanges();
        }

        /// <summary>
        /// Called when the Region Manager is changed, empty implementation so sub-classes are not forced to implement this method
        /// </summary>
        protected virtual void OnScopedRegionManagerChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Override this method to define the commit-behavior of this view. <br />
        /// Committing should store any temporary changes permanently. For example
        /// after committing the changes to a DataGrid should be stored permanently.
        /// </summary>
        protected virtual void OnCommitPendingChanges()
        {
        }

        #endregion

        #region Logging

        /// <summary>
        /// Gets access to the IRalsatraLoggerFacade.
        /// Lazy initialization.
        /// Will be null if in design mode.
        /// </summary>
        /// <value>Instance of IRalsatraLoggerFacade.</value>
        protected IRalsatraLoggerFacade Logger
        {
            get
            {
                // In the designer no lookup is attempted and null is returned every time, so
                // callers must check for null.
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    return null;
                }

                // The logger is resolved once and cached. While unresolved, every access tries
                // again.
                if (this.logger == null && ServiceLocator.Current != null)
                {
                    this.logger = ServiceLocator.Current.GetInstance<IRalsatraLoggerFacade>();
                }

                return this.logger;
            }
        }
        #endregion Logging

        #region Control Event Handlers

        /// <summary>
        /// Handles the IsVisibleChanged event of the QiaViewBase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ViewBaseIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Visibility changes are logged only while a view model is attached.
            if (this.viewModel != null && this.Logger != null)
            {
                RalsatraMessageBase message;
                if (this.IsVisible)
                {
                    message = new RalsatraMessage(MessageKeys.MitavikViewBase_ViewIsVisibleMessage, this.GetType().FullName);
                }
                else
                {
                    message = new RalsatraMessage(MessageKeys.MitavikViewBase_ViewIsInvisibleMessage, this.GetType().FullName);
                }

                this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.View, message);
            }
        }

        /// <summary>
        /// Handles the Loaded event of the ViewBase control.
        /// Subscribes to the Target UserControl's ErrorEvent.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ViewBaseLoaded(object sender, RoutedEventArgs e)
        {
            if (this.Logger != null)
            {
                this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.View, new RalsatraMessage(MessageKeys.MitavikViewBase_ViewLoadedMessage, this.GetType().FullName));
            }

            // Loaded can fire again after Unloaded, for example when the view is re-added to the
            // tree. The null checks keep each handler attached only once. Unloaded clears the
            // fields so the next Loaded attaches them again.
            if (this.errorEventRoutedEventHandler == null)
            {
                this.errorEventRoutedEventHandler = new RoutedEventHandler(this.OnErrorEvent);
                // The true argument is handledEventsToo: errors that a child has already marked
                // handled are still tracked.
                this.AddHandler(Validation.ErrorEvent, this.errorEventRoutedEventHandler, true);
            }

            if (this.sourceUpdatedEventHandler == null)
            {
                this.sourceUpdatedEventHandler = new RoutedEventHandler(this.OnSourceUpdated);
                this.AddHandler(Binding.SourceUpdatedEvent, this.sourceUpdatedEventHandler, true);
            }

            if (this.focusLostEventHandler == null)
            {
                this.focusLostEventHandler = new RoutedEventHandler(this.OnFocusLost);
                this.AddHandler(LostFocusEvent, this.focusLostEventHandler, true);
            }

            if (this.ViewModel != null)
            {
                // This is called on every Loaded, not only the first.
                this.ViewModel.ViewLoaded();
            }

            if (!this.initialLoadedHandled)
            {
                this.initialLoadedHandled = true;
            }
        }

        /// <summary>
        /// Handles the UnLoaded event of the ViewBase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ViewBaseUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.Logger != null)
            {
                this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.View, new RalsatraMessage(MessageKeys.MitavikViewBase_ViewUnloadedMessage, this.GetType().FullName));
            }

            // Only the routed handlers are removed here. Subscriptions to view model events stay
            // until ViewModel is reassigned.
            if (this.errorEventRoutedEventHandler != null)
            {
                this.RemoveHandler(Validation.ErrorEvent, this.errorEventRoutedEventHandler);
                this.errorEventRoutedEventHandler = null;
            }

            if (this.sourceUpdatedEventHandler != null)
            {
                this.RemoveHandler(Binding.SourceUpdatedEvent, this.sourceUpdatedEventHandler);
                this.sourceUpdatedEventHandler = null;
            }

            if (this.focusLostEventHandler != null)
            {
                this.RemoveHandler(LostFocusEvent, this.focusLostEventHandler);
                this.focusLostEventHandler = null;
            }
        }

        /// <summary>
        /// Called when [error event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnErrorEvent(object sender, RoutedEventArgs e)
        {
            var errorEventArgs = (ValidationErrorEventArgs)e;
            // Only errors from exception rules and IRalsatraValidationRule rules go to the view
            // model. Other rule types are not tracked here.
            if (errorEventArgs.Error.RuleInError is ExceptionValidationRule ||
                errorEventArgs.Error.RuleInError is IRalsatraValidationRule)
            {
                if (this.viewModel != null)
                {
                    // An error is identified by the pair (DataItem.ToString(), binding path).
                    // Removal builds a new ViewValidationError, so it matches only if the view
                    // model compares these by value.
                    var bindingExpression = (BindingExpression)errorEventArgs.Error.BindingInError;
                    var dataItem = bindingExpression.DataItem.ToString();
                    var bindingSource = bindingExpression.ParentBinding.Path.Path;

                    if (errorEventArgs.Action == ValidationErrorEventAction.Added)
                    {
                        this.viewModel.AddViewValidationError(new ViewValidationError(dataItem, bindingSource));
                    }
                    else if (errorEventArgs.Action == ValidationErrorEventAction.Removed)
                    {
                        this.viewModel.RemoveViewValidationError(new ViewValidationError(dataItem, bindingSource));
                    }
                    else
                    {
                        var message = StringFormatter.Format(
                            CultureInfo.InvariantCulture,
                            TechnicalMessages.MitavikViewBase_UnexpectedValidationActionException,
                            errorEventArgs.Action.ToString());

                        // ValidationErrorEventAction defines only Added and Removed, so this is
                        // reached only for an undefined value.
                        throw new ArgumentException(message, "e");
                    }
                }
            }
        }
        #endregion Control Event Handlers

        #region Event handling

        /// <summary>
        /// Called when [force data binding source update] that is triggered by <see cref="ViewModelBase.ForceAllViewDataBindingSourcesUpdate"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnForceDataBindingSourceUpdate(object sender, EventArgs e)
        {
            // TextBox.Text updates its source on LostFocus by default. A value typed into the
            // focused TextBox would otherwise not reach the view model before the requested
            // action. Other focused controls are not pushed.
            var focusedElement = Keyboard.FocusedElement;

            var textBox = focusedElement as TextBox;

            if (textBox != null)
            {
                var be = textBox.GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                {
                    be.UpdateSource();
                }

                // This logs only if OnSourceUpdated has recorded this same TextBox.
                this.LogTextBoxChange(textBox);
            }
        }

        /// <summary>
        /// Called when a binding source has been updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">A <see cref="DataTransferEventArgs"/>.</param>
        private void OnSourceUpdated(object sender, RoutedEventArgs e)
        {
            // All lookup work is skipped unless Debug logging for UserInput is enabled.
            if (this.Logger != null && this.Logger.IsLogEnabled(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInput))
            {
                // The handlers are registered with handledEventsToo, so an update already marked
                // handled (at the end of this method, by a nested QiaViewBase) still arrives here.
                // This check makes only the innermost view log it. SourceUpdated is raised only
                // for bindings that set NotifyOnSourceUpdated.
                if (this.viewModel != null && !e.Handled && ReferenceEquals(this, sender))
                {
                    // This handler is registered only for Binding.SourceUpdatedEvent, whose
                    // arguments are DataTransferEventArgs.
                    var dte = (DataTransferEventArgs)e;

                    // Check if the target of the DataTransferEvent has a binding
                    var binding = BindingOperations.GetBinding(dte.TargetObject, dte.Property);
                    if (binding != null)
                    {
                        // Only model sources are logged.
                        if (binding.Mode == BindingMode.TwoWay || binding.Mode == BindingMode.OneWayToSource)
                        {
                            var path = binding.Path.Path;
                            object value = null;

                            // This view is usually embedded as data template within the use control that is embedded as the data template within a tab item.
                            // Every view overrides the data context provided by the parent view.
                            // To find the target binding, first look for the original source (the view containing the target binding) and use its data context for the binding. 
                            if (e.OriginalSource != null && e.OriginalSource is FrameworkElement)
                            {
                                var fe = (FrameworkElement)e.OriginalSource;
                                if (fe.DataContext != null)
                                {
                                    // A null result from any source moves the lookup on to the
                                    // next source. If all three give null, the value is logged as
                                    // "<null>".
                                    value = GetValue(fe.DataContext, path);
                                }
                            }

                            // Next look for the data context provider in the Source property of the binding 
                            if (value == null && binding.Source != null)
                            {
                                value = GetValue(binding.Source, path);
                            }

                            // Finally, fall back to the view model that the view is connected to.
                            // Note that the RelativeSource property of the binding is not considered, because it is not accessible through reflection magic.
                            if (value == null)
                            {
                                value = GetValue(this.viewModel, path);
                            }

                            var newValue = value != null ? value.ToString() : "<null>";
                            var modelTypeName = this.ViewModel.GetType().FullName;

                            // TextBox changes are logged when focus is lost, not here. Only one
                            // pending entry is kept, so a later TextBox update replaces an
                            // unlogged earlier one.
                            if (e.OriginalSource is TextBox)
                            {
                                // IE 7 Hack to fix error with multi threaded Interopt (http://support.microsoft.com/kb/926399)
                                // It will log textbox change when focus is lost.
                                this.textBoxToLog = (TextBox)e.OriginalSource;
                                this.textBoxModelToLog = modelTypeName;
                                this.textBoxNewValueToLog = newValue;
                                this.textBoxPathToLog = path;
                            }
                            else
                            {
                                var message = new RalsatraMessage(
                                    MessageKeys.TextBoxValueChangedByUserLogMessage,
                                    path,
                                    modelTypeName,
                                    newValue);

                                this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInput, message);
                            }

                            // Marking the event handled stops enclosing QiaViewBase instances from
                            // logging the same update a second time. It is set only when the
                            // binding writes to its source.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when focus for a command with a bound button is requested.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="FocusForBoundCommandRequestedEventArgs"/> instance containing the event data.</param>
        private void OnFocusForBoundCommandRequested(object sender, FocusForBoundCommandRequestedEventArgs args)
        {
            // Find first Button with wanted Command
            Button button = FocusUtilities.FindButtonWithBoundCommand(this, args.Command);
            // When no button is returned, focus is left unchanged. SetFocusedElement sets logical
            // focus in the button's scope; keyboard focus moves only if that scope is active.
            if (button != null)
            {
                // Get scope and set focused element
                DependencyObject scope = FocusManager.GetFocusScope(button);
                FocusManager.SetFocusedElement(scope, button); 
            }
        }

        /// <summary>
        /// Gets the value at the binding path from the specified object. Returns null if executing the binding path fails.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="bindingPath">The binding path.</param>
        /// <returns>
        /// The value at the binding path, if the the binding path can be executed, otherwise null.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch any exception, robustness of this method is much more important than functionality.")]
        private static object GetValue(object source, string bindingPath)
        {
            object result;

            // The path is walked one member at a time, e.g. "Customer.Address.City" reads
            // Customer, then Address, then City. A null along the way stops the walk with null.
            // Any exception also yields null.
            string[] pathParts = bindingPath.Split('.');
            try
            {
                object value = source;

                // Retrieve the objects to get the final object
                foreach (var pathPart in pathParts)
                {
                    if (value == null)
                    {
                        break;
                    }

                    Type type = value.GetType();
                    if (type.GetMember(pathPart).Length > 0)
                    {
                        value = type.InvokeMember(pathPart, BindingFlags.GetProperty, null, value, null, CultureInfo.InvariantCulture);
                    }
                }

                result = value;
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Called when the control loses focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnFocusLost(object sender, RoutedEventArgs e)
        {
            // LostFocus bubbles up from inner controls; OriginalSource is the TextBox that
            // actually lost focus.
            if (ReferenceEquals(this, sender) && e.OriginalSource is TextBox)
            {
                // IE 7 Hack to fix error with multi threaded Interopt (http://support.microsoft.com/kb/926399)
                // We need to log textbox change on focus lost because IE 7 sends intermediary values instead
                // of the final values.
                this.LogTextBoxChange((TextBox)e.OriginalSource);
            }
        }

        /// <summary>
        /// Logs the text box change if TextBox was changed by user.
        /// Used on OnFocusLost and OnForceDataBindingSourceUpdate to log the final
        /// text value (because returned value in IE 7 is incorrect).
        /// </summary>
        /// <param name="textBox">Text box being logged.</param>
        private void LogTextBoxChange(TextBox textBox)
        {
            // Test for null to improve performance
            if (this.viewModel != null && this.Logger != null)
            {
                // The entry is logged only for the TextBox that was recorded. Clearing
                // textBoxToLog afterwards makes each recorded change log once, even if focus is
                // lost again or a forced update follows.
                if (this.Logger.IsLogEnabled(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInput)
                    && this.textBoxToLog != null && ReferenceEquals(this.textBoxToLog, textBox))
                {
                    var message = new RalsatraMessage(
                        MessageKeys.TextBoxValueChangedByUserLogMessage,
                        this.textBoxPathToLog,
                        this.textBoxModelToLog,
                        this.textBoxNewValueToLog);

                    this.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInput, message);
                    this.textBoxToLog = null;
                }
            }
        }
        #endregion Event handling
    }
}
