using System;
using System.Globalization;
using System.ServiceModel;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;

using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.Resources;
using static DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages;
using DraviTec.CoreApp.CommonDialogs.Utility;
using DraviTec.CoreApp.Infrastructure.Utility;

using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// ViewModel for Maintenance Move Robot Axis Dialog.
    /// </summary>
    [HasSelfValidation]
    public class AxisMovementViewModel : FixedPageViewModelBase, IAxisMovementViewModel
    {
        #region constants

        /// <summary>
        /// Minimum valid X axis value
        /// </summary>
        private const int MINX_AXIS_VALUE = 0;

        /// <summary>
        /// Maximum valid X axis value
        /// </summary>
        private const int MAX_X_AXIS_VALUE = 1305;

        /// <summary>
        /// Minimum valid Y axis value
        /// </summary>
        private const int MINY_AXIS_VALUE = 0;

        /// <summary>
        /// Maximum valid Y axis value
        /// </summary>
        private const int MAXY_AXIS_VALUE = 2075;

        #endregion

        #region fields

        /// <summary>
        /// Axis Y value
        /// </summary>
        private int? yAxisValue;

        /// <summary>
        /// Axis X value
        /// </summary>
        private int? xAxisValue;

        /// <summary>
        /// Is axis X is active
        /// </summary>
        private bool isXAxisEnable;

        /// <summary>
        /// Is axis Y is active
        /// </summary>
        private bool isYAxisEnable;

        /// <summary>
        /// Userd to determine if we are on liquid detection step
        /// </summary>
        private bool isLiquidDetection;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisMovementViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public AxisMovementViewModel(IUnityContainer container)
            : base(container)
        {
            // The commands must exist before anything calls ReevaluateCommandsCanExecute, since
            // that method dereferences all five without a null check.
            this.CreateLocalCommands();
            this.DisplayName = AssemblySetup.AxisMovementViewModelCaption_lbl;
        }

        #endregion ctor

        #region properties

        /// <summary>
        /// Is Liquid Level Detection
        /// </summary>
        public bool IsLiquidLevelDetection
        {
            get
            {
                return this.isLiquidDetection;
            }

            set
            {
                if (value != this.isLiquidDetection)
                {
                    this.isLiquidDetection = value;

                    this.OnPropertyChanged("IsLiquidLevelDetection");
                }
            }
        }

        /// <summary>
        /// Y axis value
        /// </summary>
        public int? YAxisValue
        {
            get
            {
                return this.yAxisValue;
            }

            set
            {
                if (value != this.yAxisValue)
                {
                    this.yAxisValue = value;

                    this.OnPropertyChanged("YAxisValue");
                }
            }
        }

        /// <summary>
        /// X axis value
        /// </summary>
        public int? XAxisValue
        {
            get
            {
                return this.xAxisValue;
            }

            set
            {
                if (value != this.xAxisValue)
                {
                    this.xAxisValue = value;

                    this.OnPropertyChanged("XAxisValue");
                }
            }
        }

        /// <summary>
        /// Is axis X is active
        /// </summary>
        public bool IsXAxisEnable
        {
            get
            {
                return this.isXAxisEnable;
            }

            set
            {
                if (value != this.isXAxisEnable)
                {
                    this.isXAxisEnable = value;
                    ////reset the values so that error will not long behind
                    this.XAxisValue = 0;
                    // Because the setter ignores a value equal to the current one, assigning null
                    // alone would raise nothing when the value is already null. Going through 0
                    // first makes the final null always raise a change for XAxisValue.
                    this.XAxisValue = null;

                    this.OnPropertyChanged("IsXAxisEnable");
                    // The direction buttons and OK depend on this flag, so they are re-evaluated
                    // right after it changes and after the value is reset.
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>
        /// Is axis Y is active
        /// </summary>
        public bool IsYAxisEnable
        {
            get
            {
                return this.isYAxisEnable;
            }

            set
            {
                if (value != this.isYAxisEnable)
                {
                    this.isYAxisEnable = value;
                    ////reset the values so that error will not long behind
                    this.YAxisValue = 0;
                    // Same reason as for X: the step through 0 makes the null always raise a
                    // change, even when YAxisValue was already null.
                    this.YAxisValue = null;

                    this.OnPropertyChanged("IsYAxisEnable");
                    // The up, down and OK commands depend on the Y flag, so they are refreshed
                    // after the flag and value change.
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>
        /// Gets the OK command.
        /// </summary>
        /// <value>The OK command.</value>
        public RalsatraParameterCommand<RobotAxis> OkCommand { get; private set; }

        /// <summary>
        /// Gets the Up command.
        /// </summary>
        /// <value>The Up command.</value>
        public RalsatraParameterCommand<RobotMovementType> UpCommand { get; private set; }

        /// <summary>
        /// Gets the Down command.
        /// </summary>
        /// <value>The Down command.</value>
        public RalsatraParameterCommand<RobotMovementType> DownCommand { get; private set; }

        /// <summary>
        /// Gets the Left command.
        /// </summary>
        /// <value>The left command.</value>
        public RalsatraParameterCommand<RobotMovementType> LeftCommand { get; private set; }

        /// <summary>
        /// Gets the Right command.
        /// </summary>
        /// <value>The Right command.</value>
        public RalsatraParameterCommand<RobotMovementType> RightCommand { get; private set; }

        #endregion

        #region protected methods
        /// <summary>
        /// Called when [activate].
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // by default axis X and Y is active
            this.IsXAxisEnable = true;
            // On a later activation both flags are already true, so these setters do nothing and
            // the typed values are kept. On the first activation they reset both values to null.
            this.IsYAxisEnable = true;
            ////validate initial values for X and Y
            this.Validate();
        }

        /// <summary>
        /// Makes sure that all commands are reevaluated for whether they are applicable or not.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base refresh runs first, then the five local commands, which the base class
            // cannot reach.
            base.ReevaluateCommandsCanExecute();

            ////re-evaluate the commands availability
            this.UpCommand.RaiseCanExecuteChanged();
            this.DownCommand.RaiseCanExecuteChanged();
            this.LeftCommand.RaiseCanExecuteChanged();
            this.RightCommand.RaiseCanExecuteChanged();
            this.OkCommand.RaiseCanExecuteChanged();
        }
        #endregion protected methods

        #region public methods
        /// <summary>
        /// Checks the validation.
        /// </summary>
        /// <param name="results">The results.</param>
        [SelfValidation]
        public void CheckValidation(ValidationResults results)
        {
            RalsatraMessageBase error;
            ValidationResult result;

            if (this.IsXAxisEnable)
            {
                // Null must be tested on its own: with a nullable int, null < 0 and null > 1305
                // are both false, so a blank field would otherwise pass. Both bounds are
                // inclusive, so 0 and 1305 pass and 1306 fails.
                if ((!this.XAxisValue.HasValue) || (this.XAxisValue < MINX_AXIS_VALUE) || (this.XAxisValue > MAX_X_AXIS_VALUE))
                {
                    // The bounds are formatted with the invariant culture, so the numbers in the
                    // message never pick up culture-specific formatting.
                    error = new RalsatraMessage(MessageKeys.AxisValue_OutRange, AssemblySetup.Caption_XAxis_lbl, Convert.ToString(MINX_AXIS_VALUE, CultureInfo.InvariantCulture), Convert.ToString(MAX_X_AXIS_VALUE, CultureInfo.InvariantCulture));
                    result = new ValidationResult(error, this, "XAxisValue", string.Empty, null);
                    results.AddResult(result);
                }
            }

            if (this.IsYAxisEnable)
            {
                // Inclusive range 0..2075, with null rejected. A disabled axis is never checked,
                // so a blank disabled field adds no error.
                if ((!this.YAxisValue.HasValue) || (this.YAxisValue < MINY_AXIS_VALUE) || (this.YAxisValue > MAXY_AXIS_VALUE))
                {
                    error = new RalsatraMessage(MessageKeys.AxisValue_OutRange, AssemblySetup.Caption_YAxis_lbl, Convert.ToString(MINY_AXIS_VALUE, CultureInfo.InvariantCulture), Convert.ToString(MAXY_AXIS_VALUE, CultureInfo.InvariantCulture));
                    result = new ValidationResult(error, this, "YAxisValue", string.Empty, null);
                    results.AddResult(result);
                }
            }

            // The value setters raise only their own property change and never refresh commands,
            // so OK's enabled state catches up with a newly typed value here.
            this.OkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Override to return true if the validation logic in this ViewModel needs to be active, false otherwise.
        /// </summary>
        /// <returns>
        /// true always because this viewmodel's validation logic should be active.
        /// </returns>
        protected override bool IsValidationActive()
        {
            // Validation always stays active for this step, so range errors show as soon as the
            // step is activated.
            return true;
        }

        /// <summary>
        /// Can Navigate directly to this ViewModel
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets Step Label for Navigator
        /// </summary>
        /// <value>
        /// The Step Label for Navigator
        /// </value>
        public override string StepLabel
        {
            get
            {
                return AssemblySetup.Wizard_EnterValues_Page1IntroText_lbl;
            }
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Create commands used in local scope
        /// </summary>
        private void CreateLocalCommands()
        {
            this.UpCommand = new RalsatraParameterCommand<RobotMovementType>(this, new Action<RobotMovementType>(this.OnUpExecute), new Func<RobotMovementType, bool>(this.OnUpCanExecute));
            this.DownCommand = new RalsatraParameterCommand<RobotMovementType>(this, new Action<RobotMovementType>(this.OnDownExecute), new Func<RobotMovementType, bool>(this.OnDownCanExecute));
            this.LeftCommand = new RalsatraParameterCommand<RobotMovementType>(this, new Action<RobotMovementType>(this.OnLeftExecute), new Func<RobotMovementType, bool>(this.OnLeftCanExecute));
            this.RightCommand = new RalsatraParameterCommand<RobotMovementType>(this, new Action<RobotMovementType>(this.OnRightExecute), new Func<RobotMovementType, bool>(this.OnRightCanExecute));
            this.OkCommand = new RalsatraParameterCommand<RobotAxis>(this, new Action<RobotAxis>(this.OnOkExecute), new Func<RobotAxis, bool>(this.OnOkCanExecute));
        }

        /// <summary>
        /// Called when Up command execute
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow)</param>
        private void OnUpExecute(RobotMovementType type)
        {
            if (type == RobotMovementType.Extreme)
            {
                // Up is the negative Y direction. An extreme Up sends MoveToLimit, which
                // MoveAxisToPosition maps to MoveToAxisHome. The position, 0 * -1, is not used on
                // that path.
                this.MoveAxisToPosition(RobotAxis.Y_Axis, (int)MaintenanceMovementType.MoveToLimit, this.GetPosition(type) * -1, false);
                return;
            }

            // A Fast Up sends 50 * -1 = -50 steps and a Slow Up sends -1. The flag passed here
            // does not reach MoveOnAxisInsteps.
            this.MoveAxisToPosition(RobotAxis.Y_Axis, (int)MaintenanceMovementType.MoveOnStep, this.GetPosition(type) * -1, true);
        }

        /// <summary>
        /// Called when Down command execute
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow)</param>
        private void OnDownExecute(RobotMovementType type)
        {
            if (type == RobotMovementType.Extreme)
            {
                // Down is the positive Y direction. GoToLimit falls into the MoveToAxisLimit
                // branch, which is the only branch that uses the lowered-Z flag, and it gets false
                // here.
                this.MoveAxisToPosition(RobotAxis.Y_Axis, (int)MaintenanceMovementType.GoToLimit, this.GetPosition(type), false);
                return;
            }

            this.MoveAxisToPosition(RobotAxis.Y_Axis, (int)MaintenanceMovementType.MoveOnStep, this.GetPosition(type), true);
        }

        /// <summary>
        /// Called when Left command execute
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow)</param>
        private void OnLeftExecute(RobotMovementType type)
        {
            if (type == RobotMovementType.Extreme)
            {
                // Left is the negative X direction, and extreme Left goes to the axis home, just
                // as extreme Up does on Y.
                this.MoveAxisToPosition(RobotAxis.X_Axis, (int)MaintenanceMovementType.MoveToLimit, this.GetPosition(type) * -1, false);
                return;
            }

            this.MoveAxisToPosition(RobotAxis.X_Axis, (int)MaintenanceMovementType.MoveOnStep, this.GetPosition(type) * -1, true);
        }

        /// <summary>
        /// Called when Right command execute
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow)</param>
        private void OnRightExecute(RobotMovementType type)
        {
            if (type == RobotMovementType.Extreme)
            {
                // Right is the positive X direction, and extreme Right goes to the axis limit with
                // the lowered-Z flag set to false.
                this.MoveAxisToPosition(RobotAxis.X_Axis, (int)MaintenanceMovementType.GoToLimit, this.GetPosition(type), false);
                return;
            }

            this.MoveAxisToPosition(RobotAxis.X_Axis, (int)MaintenanceMovementType.MoveOnStep, this.GetPosition(type), true);
        }

        /// <summary>
        /// Called when OK command execute
        /// </summary>
        /// <param name="axis">Robot Axis(X, Y) value</param>
        private void OnOkExecute(RobotAxis axis)
        {
            ICoreEngineMaintenanceProxy maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                //// Call Maintenance Proxy implementation of Move Axis Absolute method with 
                //// respective axis & values.
                if (axis == RobotAxis.X_Axis)
                {
                    // Value throws if XAxisValue is null. Only the OnOkCanExecute gate stops that,
                    // because it requires a value in range.
                    maintenanceProxy.MoveAxisAbsolute(axis, this.XAxisValue.Value, false);
                }
                else
                {
                    maintenanceProxy.MoveAxisAbsolute(axis, this.YAxisValue.Value, false);
                }
            }
            catch (EndpointNotFoundException endpointEx)
            {
                this.HandleWcfException(endpointEx, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException commEx)
            {
                this.HandleWcfException(commEx, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeEx)
            {
                this.HandleWcfException(timeEx, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                this.CloseConnection(maintenanceProxy);
            }
        }

        /// <summary>
        /// Determines whether up command can execute .
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow) for CanExecute purpose</param>
        /// <returns>
        /// true if up command can executes
        /// </returns>
        private bool OnUpCanExecute(RobotMovementType type)
        {
            // The movement type does not matter here; only the axis enable state, or liquid level
            // detection, decides.
            return this.CheckControlEnability(RobotAxis.Y_Axis);
        }

        /// <summary>
        /// Determines whether down command can execute .
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow) for CanExecute purpose</param>
        /// <returns>
        /// true if down command can executes
        /// </returns>
        private bool OnDownCanExecute(RobotMovementType type)
        {
            return this.CheckControlEnability(RobotAxis.Y_Axis);
        }

        /// <summary>
        /// Determines whether left command can execute .
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow) for CanExecute purpose</param>
        /// <returns>
        /// true if left command can executes
        /// </returns>
        private bool OnLeftCanExecute(RobotMovementType type)
        {
            return this.CheckControlEnability(RobotAxis.X_Axis);
        }

        /// <summary>
        /// Determines whether right command can execute .
        /// </summary>
        /// <param name="type">Type of Axis Movement(Extereme, Fast, Slow) for CanExecute purpose</param>
        /// <returns>
        /// true if right command can executes
        /// </returns>
        private bool OnRightCanExecute(RobotMovementType type)
        {
            return this.CheckControlEnability(RobotAxis.X_Axis);
        }

        /// <summary>
        /// Determines whether ok command can execute .
        /// </summary>
        /// <param name="axis">Robot Axis(X, Y) for CanExecute purpose</param>
        /// <returns>
        /// true if ok command can executes
        /// </returns>
        private bool OnOkCanExecute(RobotAxis axis)
        {
            // Both the enable state and the range must hold. The range check keeps OnOkExecute
            // from reading a null value.
            return this.CheckControlEnability(axis) && this.CheckRangeAxis(axis);
        }

        /// <summary>
        /// CHecks control ability.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <returns>true if it is all okay</returns>
        private bool CheckControlEnability(RobotAxis axis)
        {
            // cheak whether we are in liquid level detection step
            if (this.IsLiquidLevelDetection)
            {
                return true;
            }

            // check whether X axis is active
            if (axis == RobotAxis.X_Axis)
            {
                if (!this.IsXAxisEnable)
                {
                    return false;
                }

                return true;
            }
            else if (axis == RobotAxis.Y_Axis)
            {
                // check whether Y axis is active 
                if (!this.IsYAxisEnable)
                {
                    return false;
                }

                return true;
            }

            // An axis other than X or Y is never blocked here.
            return true;
        }

        /// <summary>
        /// Checks the range axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <returns>true if it is valid</returns>
        private bool CheckRangeAxis(RobotAxis axis)
        {
            if (axis == RobotAxis.X_Axis)
            {
                // These bounds must match CheckValidation, or OK could be enabled while a range
                // error is shown, or the other way round. A null value fails because every lifted
                // comparison with null is false.
                return this.XAxisValue.HasValue && this.XAxisValue >= MINX_AXIS_VALUE && this.XAxisValue <= MAX_X_AXIS_VALUE;
            }
            else if (axis == RobotAxis.Y_Axis)
            {
                return this.YAxisValue.HasValue && this.YAxisValue >= MINY_AXIS_VALUE && this.YAxisValue <= MAXY_AXIS_VALUE;
            }

            // For an axis other than X or Y, no range applies.
            return true;
        }

        /// <summary>
        /// get the position value
        /// </summary>
        /// <param name="type">type of the callee</param>
        /// <returns>position value set in the xml</returns>
        private int GetPosition(RobotMovementType type)
        {
            // Slow is 1 step and Fast is 50. Any other type, Extreme included, returns 0, which
            // only the home and limit paths receive, and they ignore it.
            if (type == RobotMovementType.Slow)
            {
                return 1;
            }
            else if (type == RobotMovementType.Fast)
            {
                return 50;
            }

            return 0;
        }

        /// <summary>
        /// Moves the X-Axis to requested position.
        /// </summary>
        /// <param name="axis">The specific axis.</param>
        /// <param name="methodType">Type of the method.</param>
        /// <param name="position">The position.</param>
        /// <param name="withLoweredZAxisCheck">if set to <c>true</c> [with lowered z axis check].</param>
        private void MoveAxisToPosition(RobotAxis axis, int methodType, int position, bool withLoweredZAxisCheck)
        {
            ////create proxy client for core engine operation
            ICoreEngineMaintenanceProxy maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                // The wait cursor is released when the using block ends, even when a call throws.
                using (new WaitCursorBlock())
                {
                    // position is read only for step moves, and withLoweredZAxisCheck only for the
                    // limit move. Any method type other than MoveOnStep or MoveToLimit ends in
                    // MoveToAxisLimit.
                    if (methodType == (int)MaintenanceMovementType.MoveOnStep)
                    {
                        maintenanceProxy.MoveOnAxisInsteps(axis, position);
                    }
                    else if (methodType == (int)MaintenanceMovementType.MoveToLimit)
                    {
                        maintenanceProxy.MoveToAxisHome(axis);
                    }
                    else
                    {
                        maintenanceProxy.MoveToAxisLimit(axis, withLoweredZAxisCheck);
                    }
                }
            }
            catch (EndpointNotFoundException endpointEx)
            {
                this.HandleWcfException(endpointEx, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException commEx)
            {
                this.HandleWcfException(commEx, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeEx)
            {
                this.HandleWcfException(timeEx, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // The proxy is always closed, even when the move fails or throws something that is
                // not caught here.
                this.CloseConnection(maintenanceProxy);
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "dev: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped, so closing is a no-op when there is nothing to close.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Handles the WCF specific exceptions.
        /// </summary>
        /// <param name="ex">The exception instance to handle.</param>
        /// <param name="errorMessage">The error message.</param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // The exception itself is logged before the dialog is shown, and the user-facing
            // message is logged after it, so both end up in the log.
            this.GetLogger().Log(RalsatraLogCategory.Exception, ex);

            this.Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Error, errorMessage);
        }

        #endregion private methods
    }
}
