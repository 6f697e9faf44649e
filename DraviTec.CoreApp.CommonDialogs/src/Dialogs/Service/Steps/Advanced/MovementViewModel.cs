namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Configuration;
	using System.Globalization;
	using System.Linq;
	using System.ServiceModel;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Threading;
	using Microsoft.Practices.Composite.Events;
	using Microsoft.Practices.Composite.Presentation.Events;
	using Microsoft.Practices.Composite.Regions;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
	using Unity; using Unity.Lifetime; using Unity.Resolution;
	using Ralsatra.ApplicationFramework.Foundation.Logging;
	using Ralsatra.ApplicationFramework.Internationalization;
	using Ralsatra.ApplicationFramework.Presentation.Commands;
	using Ralsatra.ApplicationFramework.Presentation.Dialogs;
	using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
	using Ralsatra.ApplicationFramework.Presentation.Utility;
	using DraviTec.Common.Infrastructure;
	using DraviTec.Common.ObjectModel.DataModel.Monitoring;
	using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
	using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
	using DraviTec.Common.ObjectModel.Worktable;
	using DraviTec.CoreApp.CommonDialogs.Resources;
	using DraviTec.CoreApp.CommonDialogs.Resources.Enums;
	using static DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages;
	using DraviTec.CoreApp.CommonDialogs.Utility;
	using DraviTec.CoreApp.Infrastructure.Events;
	using DraviTec.CoreApp.Infrastructure.Interfaces;
	using DraviTec.CoreApp.Infrastructure.Utility;
	// using DraviTec.CoreApp.Infrastructure.ViewModels.List;
	using Task = System.Threading.Tasks.Task;
	using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

	/// <summary>
	/// Movement view model.
	/// </summary>
	[HasSelfValidation]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
	public class MovementViewModel : FixedPageViewModelBase, IMovementViewModel
	{
		#region Constants

		/// <summary>
		/// Min axis movement position.
		/// </summary>
		private const int AxisMovementMinPosition = 0;

		/// <summary>
		/// Max axis movement position.
		/// </summary>
		private const int AxisMovementMaxPosition = 4850;

		/// <summary>
		/// Min axis movement position.
		/// </summary>
		private const int PAxisMovementMinPosition = 0;

		/// <summary>
		/// Max axis movement position.
		/// </summary>
		private const int PAxisMovementMaxPosition = 2433;
		#endregion Constants

		#region Private

		private IAxisMovementViewModel axisMovementViewModel;

		private bool isZAxisEnable;

		private bool isPAxisEnable;

		private int? pAxisValue;

		private int? zAxisValue;

		private string testResult;

		/// <summary>
		/// Set to VerticalAxis in CreateLocalCommands.
		/// </summary>
		private GlobalAxis perfomTestAxis;

		/// <summary>
		/// Written on the tip-pickup task and read by ShowMessage.
		/// </summary>
		private WorktableSocket socket;

		private IEventAggregator eventAggregator;

		#endregion Private

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="MovementViewModel"/> class.
		/// </summary>
		/// <param name="container">Container for this view model..</param>
		public MovementViewModel(IUnityContainer container)
			: base(container)
		{
			CreateLocalCommands();

			DisplayName = Labels.Advanced_Wizard_Label_MoveAxis_lbl;
		}

		#endregion Construction

		#region Private Methods

		/// <summary>
		/// Create local commands.
		/// </summary>
		private void CreateLocalCommands()
		{
			this.DownPAxisCommand = new RalsatraParameterCommand<RobotMovementType>(this, this.OnDownPAxisExecute, this.OnDownPAxisCanExecute);
			this.UpPAxisCommand = new RalsatraParameterCommand<RobotMovementType>(this, this.OnUpPAxisExecute, this.OnUpPAxisCanExecute);
			this.DownZAxisCommand = new RalsatraParameterCommand<RobotMovementType>(this, this.OnDownZAxisExecute, this.OnDownZAxisCanExecute);
			this.UpZAxisCommand = new RalsatraParameterCommand<RobotMovementType>(this, this.OnUpZAxisExecute, this.OnUpZAxisCanExecute);
			this.OkCommand = new RalsatraParameterCommand<RobotAxis>(this, this.OnOkExecute, this.OnOkCanExecute);
			this.GetTipCommand = new RalsatraCommand(this, this.OnGetTipExecute, this.OnGetTipCanExecute);
			// No CanExecute is given, so homing is always available.
			this.HomeAllAxisCommand = new RalsatraCommand(this, this.OnHomeAllAxisExecute);
			this.PerformTestCommand = new RalsatraCommand(this, this.OnPerformTestExecute, this.OnPerformTestCanExecute);
			// Default axis for the alignment test until the user picks another.
			this.AxisForPerformTest = GlobalAxis.VerticalAxis;
		}

		/// <summary>
		/// On activating view model.
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();
			this.IsPAxisEnable = true;
			this.IsZAxisEnable = true;
			// Validation runs after both axes are enabled and their values cleared, so both empty
			// fields are reported as errors when the page opens.
			this.Validate();
			// Paired with the unsubscribe in OnDeactivate so the handler is attached only while
			// the page is active.
			this.SubscribeEvents();
		}

		/// <summary>
		/// On dectivating view model.
		/// </summary>
		protected override void OnDeactivate()
		{
			base.OnDeactivate();
			this.UnsubscribeEvents();
		}

		/// <summary>
		/// Subscribe events.
		/// </summary>
		public void SubscribeEvents()
		{
			this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineStatusChanged);
		}

		/// <summary>
		/// Unsubscribe events.
		/// </summary>
		public void UnsubscribeEvents()
		{
			this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusChanged);
		}

		/// <summary>
		/// Connection status changed handler.
		/// </summary>
		/// <param name="args">Event args.</param>
		private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
		{
			// Only a stopped engine shows a dialog; a running status is ignored.
			if (!args.IsCoreEngineRunning)
			{
				var errorMessage = new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg);
				this.Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);
			}
		}

		/// <summary>
		/// Re-evaluate Commands ExecuteChanged.
		/// </summary>
		protected override void ReevaluateCommandsCanExecute()
		{
			base.ReevaluateCommandsCanExecute();
			// GetTip, HomeAllAxis and PerformTest are always executable, so only the
			// axis-dependent commands are refreshed.
			this.OkCommand.RaiseCanExecuteChanged();
			this.DownPAxisCommand.RaiseCanExecuteChanged();
			this.UpPAxisCommand.RaiseCanExecuteChanged();
			this.DownZAxisCommand.RaiseCanExecuteChanged();
			this.UpZAxisCommand.RaiseCanExecuteChanged();
		}
		
		#endregion Private Methods

		#region Properties

		/// <summary>
		/// Gets the event aggregator.
		/// </summary>
		public IEventAggregator EventAggregator
		{
			get
			{
				if (this.eventAggregator == null)
				{
					this.eventAggregator = this.Container.Resolve<IEventAggregator>();
				}

				return this.eventAggregator;
			}
		}

		/// <summary>
		/// Gets or sets Test result.
		/// </summary>
		public string TestResult
		{
			get
			{
				return this.testResult;
			}

			set
			{
				if (this.testResult != value)
				{
					this.testResult = value;
					this.OnPropertyChanged("TestResult");
				}
			}
		}

		/// <summary>
		/// Gets the PerformTestCommand.
		/// </summary>
		public RalsatraCommand PerformTestCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the GetTipCommand.
		/// </summary>
		public RalsatraCommand GetTipCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the HomeAllAxisCommand.
		/// </summary>
		public RalsatraCommand HomeAllAxisCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the OkCommand.
		/// </summary>
		public RalsatraParameterCommand<RobotAxis> OkCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the DownPAxisCommand.
		/// </summary>
		public RalsatraParameterCommand<RobotMovementType> DownPAxisCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the UpPAxisCommand.
		/// </summary>
		public RalsatraParameterCommand<RobotMovementType> UpPAxisCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the DownZAxisCommand.
		/// </summary>
		public RalsatraParameterCommand<RobotMovementType> DownZAxisCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the UpZAxisCommand.
		/// </summary>
		public RalsatraParameterCommand<RobotMovementType> UpZAxisCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the P axis is enabled.
		/// </summary>
		public bool IsPAxisEnable
		{
			get
			{
				return this.isPAxisEnable;
			}

			set
			{
				if (value != this.isPAxisEnable)
				{
					this.isPAxisEnable = value;
					// Going through 0 before null raises two change notifications even when the
					// value was already null, so the bound field is always redrawn empty when the
					// axis is toggled.
					this.PAxisValue = 0;
					this.PAxisValue = null;

					this.OnPropertyChanged("IsPAxisEnable");
					this.ReevaluateCommandsCanExecute();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Z axis is enabled.
		/// </summary>
		public bool IsZAxisEnable
		{
			get
			{
				return this.isZAxisEnable;
			}

			set
			{
				if (value != this.isZAxisEnable)
				{
					this.isZAxisEnable = value;
					// Same 0-then-null sequence as for the P axis, forcing the Z field to be
					// redrawn empty.
					this.ZAxisValue = 0;
					this.ZAxisValue = null;

					this.OnPropertyChanged("IsZAxisEnable");
					this.ReevaluateCommandsCanExecute();
				}
			}
		}

		/// <summary>
		/// Gets or sets the Z axis target position.
		/// </summary>
		public int? ZAxisValue
		{
			get
			{
				return this.zAxisValue;
			}

			set
			{
				if (value != this.zAxisValue)
				{
					this.zAxisValue = value;
					this.OnPropertyChanged("ZAxisValue");
				}
			}
		}

		/// <summary>
		/// Gets or sets the P axis target position.
		/// </summary>
		public int? PAxisValue
		{
			get
			{
				return this.pAxisValue;
			}

			set
			{
				if (value != this.pAxisValue)
				{
					this.pAxisValue = value;
					this.OnPropertyChanged("PAxisValue");
				}
			}
		}

		/// <summary>
		/// Gets or sets the AxisForPerformTest.
		/// </summary>
		public GlobalAxis AxisForPerformTest
		{
			get
			{
				return this.perfomTestAxis;
			}

			set
			{
				if (value != this.perfomTestAxis)
				{
					this.perfomTestAxis = value;
					this.OnPropertyChanged("AxisForPerformTest");
				}
			}
		}
		#endregion Properties

		#region Command

		/// <summary>
		/// Execute the test.
		/// </summary>
		/// <param name="args">The arguments.</param>
		private void OnPerformTestExecute(EmptyCommandArgument args)
		{
			this.EventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));
			this.TestResult = string.Empty;
			// Invoke is queued at Loaded priority, below Render, so the cleared result and the
			// exclusive-display state can be drawn before the blocking proxy call runs.
			Application.Current.Dispatcher.Invoke(() => this.PerformTest(), DispatcherPriority.Loaded);
		}

		/// <summary>
		/// Test any axis.
		/// </summary>
		private void PerformTest()
		{
			ICoreEngineMaintenanceProxy proxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
			try
			{
				using (new WaitCursorBlock())
				{
					var result = proxy.CheckHomeOptoAlignment(this.AxisForPerformTest);

					// For the Y and Twist axes the raw reading is shown with no verdict; every
					// other axis passes only for 3, 4 or 5, so 2 or 6 is reported as failed.
					if (this.AxisForPerformTest == GlobalAxis.YAxis || this.AxisForPerformTest == GlobalAxis.TwistAxis)
					{
						this.TestResult = StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Messages.OptoAlignment_msg, result);
					}
					else
					{
						if ((result == 3) || (result == 4) || (result == 5))
						{
							this.TestResult = StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Messages.OptoAlignment_Passed_msg, result);
						}
						else
						{
							this.TestResult = StringFormatter.Format(System.Globalization.CultureInfo.CurrentCulture, Messages.OptoAlignment_Failed_msg, result);
						}
					}
				}
			}
			catch (EndpointNotFoundException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (CommunicationException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (TimeoutException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			finally
			{
				this.CloseConnection(proxy);

				// Runs in finally so exclusive display is released even when the alignment call
				// throws.
				this.EventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
			}
		}

		/// <summary>
		/// Check PerformTes tCanExecute.
		/// </summary>
		/// <param name="args">The Arguments.</param>
		/// <returns>Boolean value.</returns>
		private bool OnPerformTestCanExecute(EmptyCommandArgument args)
		{
			return true;
		}

		/// <summary>
		/// Home All Axes.
		/// </summary>
		/// <param name="args">The Argument.</param>
		private void OnHomeAllAxisExecute(EmptyCommandArgument args)
		{
			ICoreEngineMaintenanceProxy proxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
			try
			{
				using (new WaitCursorBlock())
				{
						proxy.HomeAllAxes();
				}
			}
			catch (EndpointNotFoundException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (CommunicationException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (TimeoutException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			finally
			{
				this.CloseConnection(proxy);
			}
		}

		/// <summary>
		/// Executed GetTip.
		/// </summary>
		/// <param name="args">The arguments.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
		private void OnGetTipExecute(EmptyCommandArgument args)
		{
			// Subscribed before the task starts so engine messages raised during GetNewTip reach
			// ShowMessage; the matching unsubscribe is in the task's finally.
			this.EventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);

			// All four proxies are resolved on the calling thread and closed together in the
			// task's finally.
			var proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
			var coreEngineRunControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
			var coreEngineLabwareManagementProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
			var robotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

			// The task is not awaited; the command returns at once while the tip pickup runs on a
			// pool thread.
			Task.Factory.StartNew(() =>
			{
				try
				{
					// Kept in a field because ShowMessage re-sends this socket to the engine when
					// the user chooses a retry.
					this.socket = new WorktableSocket();

					// Grab the first item from IEnumerable interface.
					TipRack tipRack = null;
					// A missing setting or any value other than the 18-head name takes the else
					// branch.
					if (ConfigurationManager.AppSettings["InstrumentType"] == InstrumentType._18Head.ToString())
					{
						this.socket.SocketName = Resources.Enums.Socket.Tips_1;
						tipRack = coreEngineLabwareManagementProxy.GetTipRackFromDB(Resources.SharedDisplayNames.SharedDisplayNames.N001_Tip_19_7uL_A);
					}
					else
					{
						this.socket.SocketName = Resources.Enums.Socket.Tips_8;
						tipRack = coreEngineLabwareManagementProxy.GetTipRackFromDB(Resources.SharedDisplayNames.SharedDisplayNames.N096_InOneTip_1_19_7ul);
					}

					if (tipRack != null)
					{
						// Only the first position of the rack is marked as holding a tip.
						tipRack.PositionList.FirstOrDefault().IsTipAvailable = true;
					}

					this.socket.SocketContent = tipRack;
					// The worktable must hold the socket before GetNewTip is requested.
					coreEngineRunControlProxy.UpdateWorkTableWithSocket(this.socket);
					if (tipRack != null)
					{
						robotAccessProxy.GetNewTip(tipRack.TipCapacity);
					}
				}
				catch (EndpointNotFoundException ex)
				{
					this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
				}
				catch (CommunicationException ex)
				{
					this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
				}
				catch (TimeoutException ex)
				{
					this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
				}
				finally
				{
					this.CloseConnection(proxy);
					this.CloseConnection(coreEngineRunControlProxy);
					this.CloseConnection(coreEngineLabwareManagementProxy);
					this.CloseConnection(robotAccessProxy);

					// Unsubscribed in finally so later synchronous messages no longer open dialogs
					// from this page.
					this.EventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
				}
			});
		}

		/// <summary>
		/// Executed Ok command.
		/// </summary>
		/// <param name="axis">The arguments.</param>
		private void OnOkExecute(RobotAxis axis)
		{
			ICoreEngineMaintenanceProxy proxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
			try
			{
			   if (axis == RobotAxis.YAxis)
				{
						// RobotAxis.YAxis is driven by the P-axis controls throughout this class,
						// so the absolute target comes from PAxisValue; any other axis takes
						// ZAxisValue.
						proxy.MoveAxisAbsolute(axis, PAxisValue.Value);
				}
				else
				{
						proxy.MoveAxisAbsolute(axis, ZAxisValue.Value);
				}
			}
			catch (EndpointNotFoundException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (CommunicationException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (TimeoutException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			finally
			{
				this.CloseConnection(proxy);
			}
		}

		/// <summary>
		/// Executes DownPAxisCommand.
		/// </summary>
		/// <param name="type">The movement type.</param>
		private void OnDownPAxisExecute(RobotMovementType type)
		{
			// Down Extreme goes to the axis limit (method 2); other types step forward by
			// GetPosition.
			if (type == RobotMovementType.Extreme)
			{
				this.MoveAxisToPosition(RobotAxis.YAxis, 2, this.GetPosition(type));
				return;
			}

			this.MoveAxisToPosition(RobotAxis.YAxis, 0, this.GetPosition(type));
		}

		/// <summary>
		/// Executes UpPAxisCommand.
		/// </summary>
		/// <param name="type">The movement type.</param>
		private void OnUpPAxisExecute(RobotMovementType type)
		{
			// Up Extreme goes home (method 1); other types step by the negated amount, e.g. Fast
			// up is -50 and Slow up is -1.
			if (type == RobotMovementType.Extreme)
			{
				this.MoveAxisToPosition(RobotAxis.YAxis, 1, this.GetPosition(type) * -1);
				return;
			}

			this.MoveAxisToPosition(RobotAxis.YAxis, 0, this.GetPosition(type) * -1);
		}

		/// <summary>
		/// Executes DownZAxisCommand.
		/// </summary>
		/// <param name="type">The movement type.</param>
		private void OnDownZAxisExecute(RobotMovementType type)
		{
			if (type == RobotMovementType.Extreme)
			{
				this.MoveAxisToPosition(RobotAxis.ZAxis, 2, this.GetPosition(type));
				return;
			}

			this.MoveAxisToPosition(RobotAxis.ZAxis, 0, this.GetPosition(type));
		}

		/// <summary>
		/// Executes UpZAxisCommand.
		/// </summary>
		/// <param name="type">The movement type.</param>
		private void OnUpZAxisExecute(RobotMovementType type)
		{
			if (type == RobotMovementType.Extreme)
			{
				this.MoveAxisToPosition(RobotAxis.ZAxis, 1, this.GetPosition(type) * -1);
				return;
			}

			this.MoveAxisToPosition(RobotAxis.ZAxis, 0, this.GetPosition(type) * -1);
		}

		/// <summary>
		/// Check DownPAxisCommand CanExecute.
		/// </summary>
		/// <param name="type">The movement type.</param>
		/// <returns> Boolean value.</returns>
		private bool OnDownPAxisCanExecute(RobotMovementType type)
		{
			return this.CheckControlEnability(RobotAxis.YAxis);
		}

		/// <summary>
		/// Check UpPAxisCommand CanExecute.
		/// </summary>
		/// <param name="type">The movement type.</param>
		/// <returns> Boolean value.</returns>
		private bool OnUpPAxisCanExecute(RobotMovementType type)
		{
			return this.CheckControlEnability(RobotAxis.YAxis);
		}

		/// <summary>
		/// Check DownZAxisCommand CanExecute.
		/// </summary>
		/// <param name="type">The movement type.</param>
		/// <returns> Boolean value.</returns>
		private bool OnDownZAxisCanExecute(RobotMovementType type)
		{
			return this.CheckControlEnability(RobotAxis.ZAxis);
		}

		/// <summary>
		/// Check UpZAxisCommand CanExecute.
		/// </summary>
		/// <param name="type">The movement type.</param>
		/// <returns> Boolean value.</returns>
		private bool OnUpZAxisCanExecute(RobotMovementType type)
		{
			return this.CheckControlEnability(RobotAxis.ZAxis);
		}

		/// <summary>
		/// Check OkCommand CanExecute.
		/// </summary>
		/// <param name="axis">The Axis.</param>
		/// <returns> Boolean value.</returns>
		private bool OnOkCanExecute(RobotAxis axis)
		{
			return this.CheckControlEnability(axis) && this.CheckRangeAxis(axis);
		}

		/// <summary>
		/// Check GetTipCanExecute.
		/// </summary>
		/// <param name="args">The arguments.</param>
		/// <returns>Boolean value.</returns>
		private bool OnGetTipCanExecute(EmptyCommandArgument args)
		{
			return true;
		}

		/// <summary>
		/// Checks whether the control of the given axis is enabled.
		/// </summary>
		/// <param name="axis">The Axis.</param>
		/// <returns> Boolean value.</returns>
		private bool CheckControlEnability(RobotAxis axis)
		{
			// YAxis is gated by the P-axis flag, ZAxis by the Z-axis flag; any other axis is
			// always enabled.
			if (axis == RobotAxis.YAxis)
			{
				if (!this.IsPAxisEnable)
				{
					return false;
				}

				return true;
			}

			if (axis == RobotAxis.ZAxis)
			{
				if (!this.IsZAxisEnable)
				{
					return false;
				}

				return true;
			}

			return true;
		}

		/// <summary>
		/// Check axis Ok command in range.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <returns>Boolean value.</returns>
		private bool CheckRangeAxis(RobotAxis axis)
		{
			if (axis == RobotAxis.ZAxis)
			{
				// A null value compares false, so an empty field keeps Ok disabled; the range is
				// inclusive, so 0 and 4850 pass and 4851 fails.
				if (this.ZAxisValue >= AxisMovementMinPosition && this.ZAxisValue <= AxisMovementMaxPosition)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			if (axis == RobotAxis.YAxis)
			{
				// The P range is 0 to 2433 inclusive; 2434 or null fails.
				if (this.PAxisValue >= PAxisMovementMinPosition && this.PAxisValue <= PAxisMovementMaxPosition)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		#region Move Axis

		/// <summary>
		/// Get Position for axis movement.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>The axis position.</returns>
		private int GetPosition(RobotMovementType type)
		{
			// Slow is 1 step and Fast is 50; any other type, including Extreme, gives 0, which
			// home and limit moves do not use.
			switch (type)
			{
				case RobotMovementType.Slow:

					return 1;

				case RobotMovementType.Fast:

					return 50;

				default:

					return 0;
			}
		}

		/// <summary>
		/// Move axis to specific position for pipette movement.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <param name="methodType">The method type.</param>
		/// <param name="position">The position.</param>
		private void MoveAxisToPosition(RobotAxis axis, int methodType, int position)
		{
			ICoreEngineMaintenanceProxy proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
			try
			{
				using (new WaitCursorBlock())
				{
					// Method 0 is a relative step move, 1 is home, and every other value is limit.
					if (methodType == 0)
					{
						if (axis == RobotAxis.ZAxis)
						{
							proxy.MoveOnAxisInsteps(axis, position);
						}
						else
						{
							// Every axis other than Z steps through the P-axis call, which takes
							// no axis argument.
							proxy.MoveOnPAxisInsteps(position);
						}
					}
					else if (methodType == 1)
					{
						proxy.MoveToAxisHome(axis);
					}
					else
					{
						proxy.MoveToAxisLimit(axis);
					}
				}
			}
			catch (EndpointNotFoundException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (CommunicationException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			catch (TimeoutException ex)
			{
				this.HandleWcfException(ex, new RalsatraMessage(MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
			}
			finally
			{
				this.CloseConnection(proxy);
			}
		}
		#endregion Move Axis

		/// <summary>
		/// Closes the given connection.
		/// </summary>
		/// <param name="proxy">The proxy.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "dev: The behavior is same for all exception types.")]
		private void CloseConnection(ICommunicationObject proxy)
		{
			if (proxy != null)
			{
				// A null proxy is skipped.
				ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
			}
		}

		/// <summary>
		/// Handles wcf exceptions.
		/// </summary>
		/// <param name="ex">The exception.</param>
		/// <param name="errorMessage">The error message.</param>
		private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
		{
			// Failures are logged only; no dialog is shown for them.
			this.GetLogger().Log(RalsatraLogCategory.Error, ex);
			this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Other, errorMessage);
		}
		#endregion Command

		#region Overrided Method

		/// <summary>
		/// On view loaded.
		/// </summary>
		protected override void OnViewLoaded()
		{
			base.OnViewLoaded();

			this.axisMovementViewModel = this.Container.Resolve<IAxisMovementViewModel>();

			// Prepare places the axis-movement view into the wizard region of this page's scoped
			// region manager.
			this.axisMovementViewModel.Prepare(this.ScopedRegionManager, "Wizard_Advanced_Region", true);

			if (this.axisMovementViewModel != null)
			{
				if (this.axisMovementViewModel.CanActivate == true)
				{
					// Removing before adding keeps a single subscription if the view is loaded
					// more than once.
					this.axisMovementViewModel.PropertyChanged -= new PropertyChangedEventHandler(this.AxisMovementViewModel_PropertyChanged);
					this.axisMovementViewModel.PropertyChanged += new PropertyChangedEventHandler(this.AxisMovementViewModel_PropertyChanged);
					this.axisMovementViewModel.Activate();
				}
			}
		}

		/// <summary>
		/// Event handler for AxisMovementViewModel propertychanged.
		/// </summary>
		/// <param name="sender">Sender parameter.</param>
		/// <param name="e">EventArgs e.</param>
		private void AxisMovementViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only IsValid changes of the nested view model trigger revalidation of this page.
			if (e.PropertyName == "IsValid")
			{
				this.Validate();
			}
		}

		/// <summary>
		/// On view relesed.
		/// </summary>
		protected override void OnRelease()
		{
			if (this.axisMovementViewModel != null)
			{
				// Detached on release so the nested view model no longer calls back into this
				// page.
				this.axisMovementViewModel.PropertyChanged -= new PropertyChangedEventHandler(this.AxisMovementViewModel_PropertyChanged);
			}

			base.OnRelease();
		}

		/// <summary>
		/// Override method SelfValidation.
		/// </summary>
		/// <param name="results">The validation result.</param>
		[SelfValidation]
		public void CheckValidation(ValidationResults results)
		{
			// These ranges must match CheckRangeAxis, or the error shown and the Ok button state
			// disagree.
			if ((this.IsZAxisEnable) && ((this.ZAxisValue == null) || (this.ZAxisValue < AxisMovementMinPosition) || (this.ZAxisValue > AxisMovementMaxPosition)))
			{
				RalsatraMessage failedMessage = new RalsatraMessage(MessageKeys.AxisValue_OutRange, "Z Region", Convert.ToString(AxisMovementMinPosition, CultureInfo.InvariantCulture), Convert.ToString(AxisMovementMaxPosition, CultureInfo.InvariantCulture));
				ValidationResult result = new ValidationResult(failedMessage, this, "ZAxisValue", string.Empty, null);
				results.AddResult(result);
			}

			if ((this.IsPAxisEnable) && ((this.PAxisValue == null) || (this.PAxisValue < PAxisMovementMinPosition) || (this.PAxisValue > PAxisMovementMaxPosition)))
			{
				RalsatraMessage failedMessage1 = new RalsatraMessage(MessageKeys.AxisValue_OutRange, "P Region", Convert.ToString(PAxisMovementMinPosition, CultureInfo.InvariantCulture), Convert.ToString(PAxisMovementMaxPosition, CultureInfo.InvariantCulture));
				ValidationResult result = new ValidationResult(failedMessage1, this, "PAxisValue", string.Empty, null);
				results.AddResult(result);
			}

			// Ok depends on the same values, so its state is refreshed on every validation pass.
			this.OkCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Is Vlidation Active.
		/// </summary>
		/// <returns> Boolean.</returns>
		protected override bool IsValidationActive()
		{
			return true;
		}

		/// <summary>
		/// Gets a value indicating whether CanNavigateDirectlyToPage.
		/// </summary>
		/// <value>
		/// If true can skip this page otherwise false.
		/// </value>
		public override bool CanNavigateDirectlyToPage
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the label which shows in navigation tree.
		/// </summary>
		public override string StepLabel
		{
			get
			{
				return Labels.Advanced_Wizard_Label_MoveAxis_lbl;
			}
		}

		/// <summary>
		/// Shows the dialogs and dispatch the result to core engine.
		/// </summary>
		/// <param name="args">
		/// The <see cref="CoreEngineSynchronousMessageEventArguments" /> instance containing the event data.
		/// </param>
		private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
		{
			// Only user-intervention messages are handled here; other messages are ignored and the
			// blocker is not set.
			if (args.Message.IsUserInterventionMessage)
			{
			   IRunMessageDialogViewModel runMessageDialog = this.Container.Resolve<IRunMessageDialogViewModel>();
				runMessageDialog.ShowDialog(args.Message);

				// Both retry choices re-send the socket recorded by OnGetTipExecute before the
				// engine resumes.
				if (args.Message.SelectedOption is AvailableOption.RetryOption)
				{
					ICoreEngineRunControlProxy proxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
					proxy.UpdateWorkTableWithSocket(this.socket);
				}
				else if (args.Message.SelectedOption is AvailableOption.EjectTipAndRetryOption)
				{
					ICoreEngineRunControlProxy proxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
					proxy.UpdateWorkTableWithSocket(this.socket);
				}

				// Set only after the dialog closes and any worktable update is sent, so the engine
				// resumes with the updated socket.
				args.Blocker.Set();
			}
		}
		#endregion Overrided Method
	}
}
