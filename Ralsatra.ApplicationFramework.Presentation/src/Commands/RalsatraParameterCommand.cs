using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Input;
using Microsoft.Practices.Composite;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using static Ralsatra.ApplicationFramework.Presentation.Resources.LogMessages;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// A command whose sole purpose is to
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RalsatraParameterCommand<T> : IRalsatraCommand, IActiveAware
    {
        #region Fields

        private readonly Func<T, bool> canExecuteMethod;

        private readonly IViewModel viewModel;

        private readonly Action<T> executeMethod;

        /// <summary>
        /// Handlers are held through weak references so a subscribed control does not keep this
        /// command alive. The list stays null until the first handler is added.
        /// </summary>
        private List<WeakReference> canExecuteChangedHandlers;

        private bool isActive;

        private bool isVisible;

        private bool isExecuting;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraParameterCommand{T}"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="executeMethod">The execute method delegate.</param>
        public RalsatraParameterCommand(IViewModel viewModel, Action<T> executeMethod) : this(viewModel, executeMethod, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraParameterCommand{T}"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="executeMethod">The execute method.</param>
        /// <param name="canExecuteMethod">The can execute method.</param>
        public RalsatraParameterCommand(IViewModel viewModel, Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            this.viewModel = viewModel;
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [set wait cursor during execution].
        /// </summary>
        /// <value>
        /// <c>true</c> if [set wait cursor during execution]; otherwise, <c>false</c>.
        /// </value>
        public bool SetWaitCursorDuringExecution { get; set; }

        #region IActiveAware Members

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        public bool IsActive
        {
            get { return isActive; }

            set
            {
                if (isActive != value)
                {
                    isActive = value;
                    // IsActiveChanged is raised before PropertyChanged, so IActiveAware listeners
                    // react before bindings refresh.
                    OnIsActiveChanged();
                    OnPropertyChanged("IsActive");
                }
            }
        }

        #endregion IActiveAware Members

        #region IRalsatraCommand Members

        /// <summary>
        /// Occurs when [is active changed].
        /// </summary>
        public event EventHandler IsActiveChanged;

        /// <summary>
        /// Called when is active is changed.
        /// </summary>
        protected virtual void OnIsActiveChanged()
        {
            if (IsActiveChanged != null)
            {
                IsActiveChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }

            set
            {
                if (value != isVisible)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        #endregion IRalsatraCommand Members
        #endregion Properties

        #region Methods
        #region Support Methods
        /// <summary>
        /// Logs the specified message at the specified log level.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <param name="logMesage">The log mesage.</param>
        private static void Log(RalsatraLogLevel logLevel, RalsatraMessageBase logMesage)
        {
            // Logging is skipped when no service locator has been set up, so commands still run
            // without a logger.
            if (ServiceLocator.Current == null)
            {
                return;
            }

            IRalsatraLoggerFacade loggerFacade = ServiceLocator.Current.GetInstance<IRalsatraLoggerFacade>();
            loggerFacade.Log(logLevel, RalsatraLogCategory.MaxUserTracing, logMesage);
        }

        /// <summary>
        /// Gets the name of the type that declares or holds the execute method.
        /// </summary>
        /// <returns>The full type name.</returns>
        private string GetExecuteTargetTypeName()
        {
            // For an instance method or a lambda with captured state, the logged type is the
            // target object's runtime type. For a static method, it falls back to the declaring
            // type, or an empty string when there is none.
            if (this.executeMethod.Target != null)
            {
                return this.executeMethod.Target.GetType().FullName;
            }

            Type declaringType = this.executeMethod.Method.DeclaringType;
            return declaringType != null ? declaringType.FullName : string.Empty;
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>
        /// True if this command can be executed; otherwise, false.
        /// </returns>        
        public virtual bool CanExecute(T parameter)
        {
            // With no predicate given, the command can always execute.
            if (this.canExecuteMethod == null)
            {
                return true;
            }

            return this.canExecuteMethod(parameter);
        }

        #endregion Support Methods
        #region Command Methods
        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, 
        /// this object can be set to null.
        /// </param>
        /// <returns>
        /// True if this command can be executed; otherwise, false.
        /// </returns>
        bool ICommand.CanExecute(object parameter)
        {
            // A parameter of the wrong type, including null for a value type, is checked as
            // default(T) rather than rejected.
            if (!(parameter is T))
            {
                return CanExecute(default(T));
            }

            return CanExecute((T)parameter);
        }

        /// <summary>
        /// Raises the can execute changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Method should be named according to CAF")]
        public void RaiseCanExecuteChanged()
        {
            this.OnCanExecuteChanged();
        }

        /// <summary>
        /// Raises the <see cref="CanExecuteChanged" />  event.
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            RalsatraWeakEventHandlerManager.CallWeakReferenceHandlers(
                this,
                this.canExecuteChangedHandlers);
        }

        /// <summary>
        /// Occurs when [can execute changed].
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // The 2 passed here is the initial capacity used when the weak handler list is
                // first created.
                RalsatraWeakEventHandlerManager.AddWeakReferenceHandler(
                    ref this.canExecuteChangedHandlers,
                    value,
                    2);
            }

            remove
            {
                RalsatraWeakEventHandlerManager.RemoveWeakReferenceHandler(
                    this.canExecuteChangedHandlers,
                    value);
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        void ICommand.Execute(object parameter)
        {
            // Unlike CanExecute, this cast throws for a parameter that is not a T. A null
            // parameter with a value-type T also throws.
            this.Execute((T)parameter);
        }

        /// <summary>
        /// Executes the command, calling the execute method passed in the constructor.
        /// </summary>
        /// <param name="parameter">Data passed to the execute method.</param>        
        public void Execute(T parameter)
        {
            // Guards against re-entry, for example a second click while the execute method is
            // still running on the same call chain. Nested calls are silently dropped.
            if (this.isExecuting)
            {
                return;
            }

            // The flag is copied once, so the wait cursor is only reset if it was shown, even if
            // the property changes during execution.
            bool waitCursor = this.SetWaitCursorDuringExecution;
            IWaitCursorEndpoint waitCursorEndpoint =
                (IWaitCursorEndpoint)ServiceLocator.Current.GetInstance(typeof(IWaitCursorEndpoint));

            try
            {
                this.isExecuting = true;

                if (waitCursor)
                {
                    waitCursorEndpoint.ShowWaitCursor();
                }

                // This return happens inside try, so the finally block still clears isExecuting
                // and resets the cursor.
                if (this.executeMethod == null)
                {
                    // Suppressing the execution is on purpose.
                    return;
                }

                // Pending binding values are flushed before the predicate is checked, so both the
                // check and the execute method see the latest user input.
                if (this.viewModel != null)
                {
                    this.viewModel.FlushDataBinding();
                }

                // The predicate is checked again here because Execute can be called directly,
                // without a prior CanExecute from the UI.
                if (this.CanExecute(parameter))
                {
                    RalsatraMessageBase message = new RalsatraMessage(MessageKeys.ExecutingCommandLogMessage, this.executeMethod.Method.Name, this.GetExecuteTargetTypeName());
                    Log(RalsatraLogLevel.Trace, message);


                    this.executeMethod(parameter);
                }
                else
                {
                    RalsatraMessageBase message = new RalsatraMessage(MessageKeys.CommandNotExecutedLogMessage, this.executeMethod.Method.Name, this.GetExecuteTargetTypeName());
                    Log(RalsatraLogLevel.Information, message);
                }
            }
            finally
            {
                this.isExecuting = false;

                if (waitCursor)
                {
                    waitCursorEndpoint.ResetWaitCursor();
                }
            }
        }
        #endregion Command Methods
        #region INotifyPropertyChanged Methods

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Compiled out of release builds. It throws when a name raised through PropertyChanged is
        /// not a property of this command.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckPropertyName(string propertyName)
        {
            PropertyDescriptor propDescriptor = TypeDescriptor.GetProperties(this)[propertyName];
            if (propDescriptor == null)
            {
                string errorMsg = StringFormatter.Format(
                    CultureInfo.InvariantCulture,
                    TechnicalMessages.RalsatraParameterCommand_PropertyNotDefinedOnTargetTypeException);
                throw new InvalidOperationException(errorMsg);
            }
        }

        #endregion INotifyPropertyChanged Methods
        #endregion Methods
    }
}
