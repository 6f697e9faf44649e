namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using Unity; using Unity.Lifetime; using Unity.Resolution;
	using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
	using Ralsatra.ApplicationFramework.Foundation.Controllers;
	using Ralsatra.ApplicationFramework.Foundation.Logging;
	using Ralsatra.ApplicationFramework.Internationalization;
	using Ralsatra.ApplicationFramework.Presentation.Commands;
	using Ralsatra.ApplicationFramework.Presentation.MVVM;
	using DraviTec.Common.ObjectModel.DataModel.Monitoring;
	using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
	using DraviTec.Common.ObjectModel.Interfaces;
	using DraviTec.CoreApp.Infrastructure.Interfaces;

	public class RunMessageDialogViewModel : ModalDialogViewModelBase, IRunMessageDialogViewModel
	{
		#region Fields

		/// <summary>
		/// The is Cancel button visible
		/// </summary>
		private bool isCancelVisible;

		/// <summary>
		/// The is Close immediately button visible
		/// </summary>
		private bool isCloseImmediatelyVisible;

		/// <summary>
		/// The datetime value until which we should wait for the resume to be pressed by the user. We will show this value in the UI.
		/// </summary>
		private DateTime endTime;

		/// <summary>
		/// The resume timer. It closes the dialog once the wait time provided by the pause message has passed.
		/// </summary>
		private RalsatraDispatcherTimer dispatcherTimer;

		/// <summary>
		/// The first event set at the intervals of 1 second. It will always run until the dialog is closed. 
		/// </summary>
		private RalsatraDispatcherTimer firstEventTimer;

		/// <summary>
		/// The time in seconds after which the dialog will be automatically closed if a wait time is provided by the pause message.
		/// </summary>
		private int resumeTimeInSeconds;
		/// <summary>
		/// The is Help Dialog button visible
		/// </summary>
		private bool isHelpVisible;

		/// <summary>
		/// The is Ignore button visible
		/// </summary>
		private bool isIgnoreVisible;

		/// <summary>
		/// The is Manual interaction button visible
		/// </summary>
		private bool isManualInteractionVisible;

		/// <summary>
		/// The is Move to safety position button visible
		/// </summary>
		private bool isMoveToSafetyPositionVisible;

		/// <summary>
		/// The is OK button visible
		/// </summary>
		private bool isOkayVisible;

		/// <summary>
		/// The is Re-fill button visible
		/// </summary>
		private bool isRefillVisible;


		/// <summary>
		/// The is Retry button visible
		/// </summary>
		private bool isRetryVisible;

		/// <summary>
		/// The is Stop button visible
		/// </summary>
		private bool isStopVisible;

		/// <summary>
		/// The is Resume button visible
		/// </summary>
		private bool isResumeVisible;

		/// <summary>
		/// The is Wait button visible
		/// </summary>
		private bool isWaitVisible;

		/// <summary>
		/// The is Yes button visible
		/// </summary>
		private bool isYesVisible;

		/// <summary>
		/// The is No button visible
		/// </summary>
		private bool isNoVisible;

		/// <summary>
		/// The is Eject Tip and Retry button visible
		/// </summary>
		private bool isEjectTipAndRetryVisible;

		/// <summary>
		/// Set when a pause message comes without message parameters, so the dialog does not close on its own.
		/// </summary>
		private bool hasMessageParameters;

		/// <summary>
		/// The run state message.
		/// </summary>
		private StatusMessage runStateMessage;

		/// <summary>
		/// The ok ralsatraCommand.
		/// </summary>
		private RalsatraCommand commandOkay;

		/// <summary>
		/// The cancel ralsatraCommand.
		/// </summary>
		private RalsatraCommand commandCancel;

		/// <summary>
		/// The retry ralsatraCommand
		/// </summary>
		private RalsatraCommand commandRetry;

		/// <summary>
		/// The ignore ralsatraCommand
		/// </summary>
		private RalsatraCommand commandIgnore;

		/// <summary>
		/// The refill ralsatraCommand
		/// </summary>
		private RalsatraCommand commandRefill;

		/// <summary>
		/// The stop ralsatraCommand
		/// </summary>
		private RalsatraCommand commandStop;

		/// <summary>
		/// The resume ralsatraCommand
		/// </summary>
		private RalsatraCommand commandResume;

		/// <summary>
		/// The wait ralsatraCommand
		/// </summary>
		private RalsatraCommand commandWait;

		/// <summary>
		/// The yes ralsatraCommand
		/// </summary>
		private RalsatraCommand commandYes;

		/// <summary>
		/// The no ralsatraCommand
		/// </summary>
		private RalsatraCommand commandNo;

		/// <summary>
		/// The Eject Tip and Retry ralsatraCommand
		/// </summary>
		private RalsatraCommand commandEjectTipAndRetry;

		/// <summary>
		/// The Manual Interaction ralsatraCommand
		/// </summary>
		private RalsatraCommand commandManualInteraction;

		/// <summary>
		/// The Move to safety position ralsatraCommand
		/// </summary>
		private RalsatraCommand commandMoveToSafetyPosition;

		/// <summary>
		/// The Close Immediate Ralsatra Command
		/// </summary>
		private RalsatraCommand commandCloseImmediately;
		/// <summary>
		/// Available option
		/// </summary>
		private IAvailableOption availableOption;

		/// <summary>
		/// The dialog header
		/// </summary>
		private string dialogHeader;

		/// <summary>
		/// The run message help dialog.
		/// </summary>
		private IRunMessageHelpDialogViewModel runMessageHelpDialog;

		/// <summary>
		/// The help dialog ralsatraCommand.
		/// </summary>
		private RalsatraCommand commandHelpDialog;

		#endregion

		#region Constructors

		public RunMessageDialogViewModel(
			IUnityContainer container,
			IDispatcher dispatcher,
			IComponentDispatcher componentDispatcher)
			: base(container, dispatcher, componentDispatcher)
		{
			// The commands are created in the constructor, so every command property is non-null
			// before a view can bind to it.
			this.CreateLocalCommands();

			////initialize dialog header
			this.DisplayName = this.DialogHeader;

			// Help is the only button visible by default; ShowDialog turns on the rest from the
			// message's available options.
			this.IsHelpVisible = true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the dialog header.
		/// </summary>
		/// <value>
		/// The dialog header.
		/// </value>
		public string DialogHeader
		{
			get
			{
				return this.dialogHeader;
			}

			set
			{
				if (this.dialogHeader != value)
				{
					this.dialogHeader = value;
					this.OnPropertyChanged("DialogHeader");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the help icon is visible
		/// </summary>
		/// <value>
		/// True is help icon is visible; otherwise false.
		/// </value>
		public bool IsHelpVisible
		{
			get
			{
				return this.isHelpVisible;
			}

			set
			{
				if (this.isHelpVisible != value)
				{
					this.isHelpVisible = value;
					this.OnPropertyChanged("IsHelpVisible");
				}
			}
		}

		public IAvailableOption AvailableOption
		{
			get
			{
				return this.availableOption;
			}
			set
			{
				if (this.availableOption != value)
				{
					this.availableOption = value;
					this.OnPropertyChanged("AvailableOption");
				}
			}
		}

		/// <summary>
		/// Gets or sets the EjectTipAndRetry ralsatraCommand.
		/// </summary>
		/// <value>
		/// The EjectTipAndRetry ralsatraCommand.
		/// </value>
		public RalsatraCommand EjectTipAndRetryCommand
		{
			get
			{
				return this.commandEjectTipAndRetry;
			}

			set
			{
				if (this.commandEjectTipAndRetry != value)
				{
					this.commandEjectTipAndRetry = value;
					this.OnPropertyChanged("EjectTipAndRetryCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ManualInteraction ralsatraCommand.
		/// </summary>
		/// <value>
		/// The ManualInteraction ralsatraCommand.
		/// </value>
		public RalsatraCommand ManualInteractionCommand
		{
			get
			{
				return this.commandManualInteraction;
			}

			set
			{
				if (this.commandManualInteraction != value)
				{
					this.commandManualInteraction = value;
					this.OnPropertyChanged("ManualInteractionCommand");
				}
			}
		}
		/// <summary>
		/// Gets or sets the MoveToSafetyPosition ralsatraCommand.
		/// </summary>
		/// <value>
		/// The MoveToSafetyPosition ralsatraCommand.
		/// </value>
		public RalsatraCommand MoveToSafetyPositionCommand
		{
			get
			{
				return this.commandMoveToSafetyPosition;
			}

			set
			{
				if (this.commandMoveToSafetyPosition != value)
				{
					this.commandMoveToSafetyPosition = value;
					this.OnPropertyChanged("MoveToSafetyPositionCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the CloseImmediately ralsatraCommand.
		/// </summary>
		/// <value>
		/// The close ralsatraCommand.
		/// </value>
		public RalsatraCommand CloseImmediatelyCommand
		{
			get
			{
				return this.commandCloseImmediately;
			}

			set
			{
				if (this.commandCloseImmediately != value)
				{
					this.commandCloseImmediately = value;
					this.OnPropertyChanged("CloseImmediatelyCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the wait ralsatraCommand.
		/// </summary>
		/// <value>
		/// The wait ralsatraCommand.
		/// </value>
		public RalsatraCommand WaitCommand
		{
			get
			{
				return this.commandWait;
			}

			set
			{
				if (this.commandWait != value)
				{
					this.commandWait = value;
					this.OnPropertyChanged("WaitCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the resume ralsatraCommand.
		/// </summary>
		/// <value>
		/// The resume ralsatraCommand.
		/// </value>
		public RalsatraCommand ResumeCommand
		{
			get
			{
				return this.commandResume;
			}

			set
			{
				if (this.commandResume != value)
				{
					this.commandResume = value;
					this.OnPropertyChanged("ResumeCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the yes ralsatraCommand.
		/// </summary>
		/// <value>
		/// The yes ralsatraCommand.
		/// </value>
		public RalsatraCommand YesCommand
		{
			get
			{
				return this.commandYes;
			}

			set
			{
				if (this.commandYes != value)
				{
					this.commandYes = value;
					this.OnPropertyChanged("YesCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the no ralsatraCommand.
		/// </summary>
		/// <value>
		/// The no ralsatraCommand.
		/// </value>
		public RalsatraCommand NoCommand
		{
			get
			{
				return this.commandNo;
			}

			set
			{
				if (this.commandNo != value)
				{
					this.commandNo = value;
					this.OnPropertyChanged("NoCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the stop ralsatraCommand.
		/// </summary>
		/// <value>
		/// The stop ralsatraCommand.
		/// </value>
		public RalsatraCommand StopCommand
		{
			get
			{
				return this.commandStop;
			}

			set
			{
				if (this.commandStop != value)
				{
					this.commandStop = value;
					this.OnPropertyChanged("StopCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ok ralsatraCommand.
		/// </summary>
		/// <value>
		/// The ok ralsatraCommand.
		/// </value>
		public RalsatraCommand OkayCommand
		{
			get
			{
				return this.commandOkay;
			}

			set
			{
				if (this.commandOkay != value)
				{
					this.commandOkay = value;
					this.OnPropertyChanged("OkayCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the cancel ralsatraCommand.
		/// </summary>
		/// <value>
		/// The cancel ralsatraCommand.
		/// </value>
		public RalsatraCommand CancelCommand
		{
			get
			{
				return this.commandCancel;
			}

			set
			{
				if (this.commandCancel != value)
				{
					this.commandCancel = value;
					this.OnPropertyChanged("CancelCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the ignore ralsatraCommand.
		/// </summary>
		/// <value>
		/// The ignore ralsatraCommand.
		/// </value>
		public RalsatraCommand IgnoreCommand
		{
			get
			{
				return this.commandIgnore;
			}

			set
			{
				if (this.commandIgnore != value)
				{
					this.commandIgnore = value;
					this.OnPropertyChanged("IgnoreCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the refill ralsatraCommand.
		/// </summary>
		/// <value>
		/// The refill ralsatraCommand.
		/// </value>
		public RalsatraCommand RefillCommand
		{
			get
			{
				return this.commandRefill;
			}

			set
			{
				if (this.commandRefill != value)
				{
					this.commandRefill = value;
					this.OnPropertyChanged("RefillCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the retry ralsatraCommand.
		/// </summary>
		/// <value>
		/// The retry ralsatraCommand.
		/// </value>
		public RalsatraCommand RetryCommand
		{
			get
			{
				return this.commandRetry;
			}

			set
			{
				if (this.commandRetry != value)
				{
					this.commandRetry = value;
					this.OnPropertyChanged("RetryCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the help dialog ralsatraCommand.
		/// </summary>
		/// <value>
		/// The help dialog ralsatraCommand.
		/// </value>
		public RalsatraCommand HelpDialogCommand
		{
			get
			{
				return this.commandHelpDialog;
			}

			set
			{
				if (this.commandHelpDialog != value)
				{
					this.commandHelpDialog = value;
					this.OnPropertyChanged("HelpDialogCommand");
				}
			}
		}

		/// <summary>
		/// Gets or sets the output message.
		/// </summary>
		/// <value>
		/// The output message.
		/// </value>
		public StatusMessage OutputMessage
		{
			get
			{
				return this.runStateMessage;
			}

			set
			{
				if (this.runStateMessage != value)
				{
					this.runStateMessage = value;
					this.OnPropertyChanged("OutputMessage");
				}
			}
		}

		/// <summary>
		/// Gets the error description.
		/// </summary>
		/// <value>
		/// The error description.
		/// </value>
		public string ErrorDescription
		{
			get
			{
				// This is only valid after ShowDialog has assigned OutputMessage. Before that,
				// runStateMessage is null and reading it throws.
				return this.runStateMessage.RalsatraMessage.ToStringUIWithId();
			}
		}

		/// <summary>
		/// Gets the error code.
		/// </summary>
		/// <value>
		/// The error code.
		/// </value>
		public int ErrorCode
		{
			get
			{
				// Like ErrorDescription, this needs OutputMessage to be assigned first.
				return this.runStateMessage.Message.MessageId;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible ok].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible ok]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleOkay
		{
			get
			{
				return this.isOkayVisible;
			}

			set
			{
				if (this.isOkayVisible != value)
				{
					this.isOkayVisible = value;
					this.OnPropertyChanged("IsVisibleOkay");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible cancel].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible cancel]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleCancel
		{
			get
			{
				return this.isCancelVisible;
			}

			set
			{
				if (this.isCancelVisible != value)
				{
					this.isCancelVisible = value;
					this.OnPropertyChanged("IsVisibleCancel");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible Manual interaction].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible Manual interaction]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleManualInteraction
		{
			get
			{
				return this.isManualInteractionVisible;
			}

			set
			{
				if (this.isManualInteractionVisible != value)
				{
					this.isManualInteractionVisible = value;
					this.OnPropertyChanged("IsVisibleManualInteraction");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible Move to safety position].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible Move to safety position]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleMoveToSafetyPosition
		{
			get
			{
				return this.isMoveToSafetyPositionVisible;
			}

			set
			{
				if (this.isMoveToSafetyPositionVisible != value)
				{
					this.isMoveToSafetyPositionVisible = value;
					this.OnPropertyChanged("IsVisibleMoveToSafetyPosition");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible close].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible close]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleCloseImmediately
		{
			get
			{
				return this.isCloseImmediatelyVisible;
			}

			set
			{
				if (this.isCloseImmediatelyVisible != value)
				{
					this.isCloseImmediatelyVisible = value;
					this.OnPropertyChanged("IsVisibleCloseImmediately");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible ignore].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible ignore]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleIgnore
		{
			get
			{
				return this.isIgnoreVisible;
			}

			set
			{
				if (this.isIgnoreVisible != value)
				{
					this.isIgnoreVisible = value;
					this.OnPropertyChanged("IsVisibleIgnore");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible re-fill].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible re-fill]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleRefill
		{
			get
			{
				return this.isRefillVisible;
			}

			set
			{
				if (this.isRefillVisible != value)
				{
					this.isRefillVisible = value;
					this.OnPropertyChanged("IsVisibleRefill");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible retry].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible retry]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleRetry
		{
			get
			{
				return this.isRetryVisible;
			}

			set
			{
				if (this.isRetryVisible != value)
				{
					this.isRetryVisible = value;
					this.OnPropertyChanged("IsVisibleRetry");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible stop].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible stop]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleStop
		{
			get
			{
				return this.isStopVisible;
			}

			set
			{
				if (this.isStopVisible != value)
				{
					this.isStopVisible = value;
					this.OnPropertyChanged("IsVisibleStop");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible Resume].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible Resume]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleResume
		{
			get
			{
				return this.isResumeVisible;
			}

			set
			{
				if (this.isResumeVisible != value)
				{
					this.isResumeVisible = value;
					this.OnPropertyChanged("IsVisibleResume");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible wait].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible wait]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleWait
		{
			get
			{
				return this.isWaitVisible;
			}

			set
			{
				if (this.isWaitVisible != value)
				{
					this.isWaitVisible = value;
					this.OnPropertyChanged("IsVisibleWait");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible yes].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible yes]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleYes
		{
			get
			{
				return this.isYesVisible;
			}

			set
			{
				if (this.isYesVisible != value)
				{
					this.isYesVisible = value;
					this.OnPropertyChanged("IsVisibleYes");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible no].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible no]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleNo
		{
			get
			{
				return this.isNoVisible;
			}

			set
			{
				if (this.isNoVisible != value)
				{
					this.isNoVisible = value;
					this.OnPropertyChanged("IsVisibleNo");
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [is visible eject tip and retry].
		/// </summary>
		/// <value>
		///   <c>True</c> if [is visible eject tip and retry]; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleEjectTipAndRetry
		{
			get
			{
				return this.isEjectTipAndRetryVisible;
			}

			set
			{
				if (this.isEjectTipAndRetryVisible != value)
				{
					this.isEjectTipAndRetryVisible = value;
					this.OnPropertyChanged("IsVisibleEjectTipAndRetry");
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Date timer tick event.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">EvenArgs instance.</param>
		private void DateTimer_Tick(object sender, EventArgs e)
		{
			// Stop and unhook first so that a second tick cannot re-enter while the close is
			// running. The check timer is left as it is here, and OnDeactivate unhooks it.
			this.dispatcherTimer.Stop();
			this.dispatcherTimer.Tick -= this.DateTimer_Tick;         

			// A timed close sets no SelectedOption, so the message keeps whatever option it
			// already carried.
			this.CloseCommand.Execute(MessageBoxResult.OK);
		}

		/// <summary>
		/// Check timer tick event.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">EvenArgs instance.</param>
		private void CheckTimer_Tick(object sender, EventArgs e)
		{
			// Auto-close applies only to pause messages whose endTime has passed; a pause without
			// message parameters sets hasMessageParameters, which keeps this branch from ever
			// running. This timer polls once a second, so a close driven by endTime lands up to
			// about one second late.
			if (this.endTime < DateTime.Now && this.OutputMessage.IsPause && !this.hasMessageParameters)
			{
				// Both timers are stopped and unhooked before closing, so neither can fire again
				// during or after the close.
				this.firstEventTimer.Stop();
				this.firstEventTimer.Tick -= this.CheckTimer_Tick;

				this.dispatcherTimer.Stop();
				this.dispatcherTimer.Tick -= this.DateTimer_Tick;

				// As with the resume timer, no SelectedOption is assigned on this timed path.
				this.CloseCommand.Execute(MessageBoxResult.OK);
			}
		}

		public MessageBoxResult ShowDialog(StatusMessage statusMessage)
		{
			// Guid.Empty makes PublishMessage skip the remote publish, so this overload only shows
			// the dialog.
			return this.ShowDialog(statusMessage, Guid.Empty);
		}

		/// <summary>
		/// Shows the the Run Message dialog.
		/// </summary>
		/// <param name="statusMessage">The run state message.</param>
		/// <param name="currentRunId">The current running script run Id.</param>
		/// <returns>Dialog message result.</returns>
		public MessageBoxResult ShowDialog(StatusMessage statusMessage, Guid currentRunId)
		{
			////first check if the current state is pause
			if (statusMessage.IsPause)
			{
				////check if the message parameter is provided. If not, it will simply not close on its own. This will be true in case of Message Center
				if (statusMessage.Message.MessageParameters.Count > 0)
				{
					// If the first parameter parses as neither an integer nor a date, endTime
					// keeps its previous value. On a fresh instance that is DateTime.MinValue, so
					// the check timer closes the dialog on its first tick, and that value is
					// written back as the parameter text.
					int waitSeconds;
					DateTime dateTime;

					////check if the provided message parameter is explictly an integer of seconds to wait
					if (int.TryParse(statusMessage.Message.MessageParameters[0].ToString(), out waitSeconds))
					{
						this.resumeTimeInSeconds = waitSeconds;
						// With an integer parameter both timers can close the dialog. For example,
						// 90 gives an endTime 90 seconds from now and a resume-timer interval of
						// 00:01:30. The check timer measures from this call and the resume timer
						// from activation, so whichever fires first closes the dialog.
						this.endTime = DateTime.Now.AddSeconds(waitSeconds);
					}
					else if (DateTime.TryParse(statusMessage.Message.MessageParameters[0].ToString(), out dateTime))
					{
						// With an absolute time, resumeTimeInSeconds is left as it was, so on a
						// fresh instance the resume timer is not started and only the one-second
						// check timer closes the dialog at endTime. DateTime.TryParse reads the
						// text with the current culture.
						this.endTime = dateTime;
					}

					////update the message parameter to a readable string format to show in the UI
					statusMessage.Message.MessageParameters[0] = this.endTime.ToString("G", System.Globalization.CultureInfo.CreateSpecificCulture("DE-de"));
				}
				else
				{
					this.hasMessageParameters = true;
				}
			}

			// The caller's StatusMessage instance is kept, not copied. The parameter rewrite above
			// and the SelectedOption set by each button handler are therefore visible to the
			// caller after ShowDialog returns.
			this.OutputMessage = statusMessage;

			////publish run message
			this.PublishMessage(currentRunId);

			// The header is taken from the message caption after OutputMessage is assigned, and
			// before the buttons are shown.
			this.DialogHeader = this.OutputMessage.RalsatraCaptionMessage.ToString();

			////show the buttons available
			foreach (IAvailableOption button in statusMessage.AvailableOptions)
			{
				////please don't use switch case, this may not work
				if (button is RetryOption)
				{
					// This loop only ever turns flags on. Nothing in this class turns them off
					// again.
					this.isRetryVisible = true;
				}
				else if (button is RefillOption)
				{
					this.isRefillVisible = true;
				}
				else if (button is IgnoreOption)
				{
					this.IsVisibleIgnore = true;
				}
				else if (button is StopRunOption)
				{
					this.IsVisibleStop = true;
				}
				else if (button is OkOption)
				{
					this.IsVisibleOkay = true;
				}
				else if (button is CancelOption)
				{
					this.IsVisibleCancel = true;
				}
				else if (button is ResumeOption)
				{
					this.IsVisibleResume = true;
				}
				else if (button is YesOption)
				{
					this.IsVisibleYes = true;
				}
				else if (button is NoOption)
				{
					this.IsVisibleNo = true;
				}
				else if (button is WaitOption)
				{
					this.IsVisibleWait = true;
				}
				else if (button is EjectTipAndRetryOption)
				{
					this.IsVisibleEjectTipAndRetry = true;
				}
				else if (button is ManualInteractionOption)
				{
					this.IsVisibleManualInteraction = true;
				}
				else if (button is MoveToSafetyPositionOption)
				{
					this.IsVisibleMoveToSafetyPosition = true;
				}		
				else if (button is CloseImmediatelyOption)
				{
					this.IsVisibleCloseImmediately = true;
				}
			}

			// The chosen button is not returned here; it is stored on
			// statusMessage.SelectedOption. The timed paths close with MessageBoxResult.OK.
			return this.ShowModal();
		}

		/// <summary>
		/// Publishes the run state message to the remote state monitor.
		/// </summary>
		/// <param name="currentRunId">The current running script run Id.</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "GL: Behavior is same for all exceptions.")]
		private void PublishMessage(Guid currentRunId)
		{
			try
			{
				// Nothing is published without a run id. The event state is always PAUSE, whatever
				// kind of message is shown.
				if (currentRunId != Guid.Empty)
				{
					BrokerInterface.RunEventType runEvent = new BrokerInterface.RunEventType();

					////stamp the run event type with time stamp
					runEvent.TimeStamp = DateTime.Now;

					////update the message
					runEvent.Message = this.OutputMessage.RalsatraMessage.ToString();

					////update state type to pause
					runEvent.State = BrokerInterface.RunStateType.PAUSE;

					// The controller is resolved on every publish rather than held in a field.
					var remoteState = this.Container.Resolve<IRemoteStateMonitorController>();
					remoteState.PublishEvent(
						currentRunId.ToString(),
						runEvent);
				}
			}
			catch (Exception ex)
			{
				// Any failure while publishing is logged and swallowed, so the dialog is still
				// shown if the remote monitor cannot be reached.
				this.GetLogger().Log(RalsatraLogCategory.Error, ex);
			}
		}

		/// <summary>
		/// Create local commands.
		/// </summary>
		private void CreateLocalCommands()
		{
			////Stop ralsatraCommand definition
			this.StopCommand = new RalsatraCommand(
								   this,
								   this.OnStopCommandExecute,
								   this.OnStopCommandCanExecute);

			////Help Dialog ralsatraCommand definition
			this.HelpDialogCommand = new RalsatraCommand(
								   this,
								   this.OnHelpDialogCommandExecute,
								   this.OnHelpDialogCommandCanExecute);

			////Refill ralsatraCommand definition
			this.RefillCommand = new RalsatraCommand(
				this,
				this.OnRefillCommandExecute,
				this.OnRefillCommandCanExecute);

			////Ignore ralsatraCommand definition
			this.IgnoreCommand = new RalsatraCommand(
				this,
				this.OnIgnoreCommandExecute,
				this.OnIgnoreCommandCanExecute);

			////Retry ralsatraCommand definition
			this.RetryCommand = new RalsatraCommand(
				this,
				this.OnRetryCommandExecute,
				this.OnRetryCommandCanExecute);

			////Resume ralsatraCommand definition
			this.ResumeCommand = new RalsatraCommand(
				this,
				this.OnResumeCommandExecute,
				this.OnResumeCommandCanExecute);

			////Ok ralsatraCommand definition
			this.OkayCommand = new RalsatraCommand(
				this,
				this.OnOkayCommandExecute,
				this.OnOkayCommandCanExecute);

			////Cancel ralsatraCommand definition
			this.CancelCommand = new RalsatraCommand(
				this,
				this.OnCancelCommandExecute,
				this.OnCancelCommandCanExecute);

			////No ralsatraCommand definition
			this.NoCommand = new RalsatraCommand(
				this,
				this.OnNoCommandExecute,
				this.OnNoCommandCanExecute);

			////Yes ralsatraCommand definition
			this.YesCommand = new RalsatraCommand(
				this,
				this.OnYesCommandExecute,
				this.OnYesCommandCanExecute);

			////Wait ralsatraCommand definition
			this.WaitCommand = new RalsatraCommand(
				this,
				this.OnWaitCommandExecute,
				this.OnWaitCommandCanExecute);

			////Eject tip and retry ralsatraCommand definition
			this.EjectTipAndRetryCommand = new RalsatraCommand(
				this,
				this.OnEjectTipAndRetryCommandExecute,
				this.OnEjectTipAndRetryCommandCanExecute);

			////Manual Interaction ralsatraCommand definition
			this.ManualInteractionCommand = new RalsatraCommand(
				this,
				this.OnManualInteractionCommandExecute,
				this.OnManualInteractionCommandCanExecute);

			////Move to safety position ralsatraCommand definition
			this.MoveToSafetyPositionCommand = new RalsatraCommand(
				this,
				this.OnMoveToSafetyPositionCommandExecute,
				this.OnMoveToSafetyPositionCommandCanExecute);

			////Close immediately ralsatraCommand definition
			this.CloseImmediatelyCommand = new RalsatraCommand(
				this,
				this.OnCloseImmediatelyCommandExecute,
				this.OnCloseImmediatelyCommandCanExecute);
		}

		/// <summary>
		/// Closes this instance.
		/// </summary>
		/// <param name="result">Message box result</param>
		protected override void OnCloseCommandExecute(MessageBoxResult result)
		{
			// runMessageHelpDialog is resolved in OnActivate, so this relies on the dialog having
			// been activated. The help dialog is closed first so that it does not stay open after
			// its parent closes.
			if (this.runMessageHelpDialog.IsActive)
			{
				this.runMessageHelpDialog.Close();
			}

			// The guard keeps a second close request from calling Close again when the dialog is
			// no longer active, for example after a timed close has already run.
			if (this.IsActive)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Closes this instance.
		/// </summary>
		/// <param name="result">Message box result</param>
		/// <returns>A value indicating whether this instance can be closed.</returns>
		protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
		{
			// Close is always allowed, so timer-driven closes are never blocked.
			return true;
		}
		/// <summary>
		/// Called when [Okay ralsatraCommand execute].
		/// </summary>
		protected void OnOkCommandExecute()
		{
			this.Close();
		}

		/// <summary>
		/// Called when [Okay ralsatraCommand can execute].
		/// </summary>
		/// <returns>A value indicating whether the ralsatraCommand can execute or not.</returns>
		protected bool OnOkCommandCanExecute()
		{
			return true;
		}

		/// <summary>
		/// Called when [run Help ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnHelpDialogCommandExecute(EmptyCommandArgument result)
		{
			// The current caption and message are passed each time, so the help dialog shows the
			// message this dialog is showing now.
			this.runMessageHelpDialog.ShowDialog(this.OutputMessage.RalsatraCaptionMessage.ToString(), this.OutputMessage);
		}

		/// <summary>
		/// Called when [run Help ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnHelpDialogCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// On Activation of view model.
		/// </summary>
		protected override void OnActivate()
		{
			////initialize run help dialog
			this.runMessageHelpDialog = this.Container.Resolve<IRunMessageHelpDialogViewModel>();
			// The help dialog is resolved before the timers start, so the timed close paths can
			// always reach it through OnCloseCommandExecute.
			base.OnActivate();

			////resume timer will run once the provided waiting time has passed
			this.dispatcherTimer = new RalsatraDispatcherTimer();
			// The seconds argument is normalised by TimeSpan, so 90 becomes 00:01:30. When
			// resumeTimeInSeconds is zero, the timer is created with a zero interval but is never
			// hooked or started.
			this.dispatcherTimer.Interval = new TimeSpan(0, 0, this.resumeTimeInSeconds);

			////first event timer which runs in every seond
			this.firstEventTimer = new RalsatraDispatcherTimer();
			// The interval is one second, which sets how closely a close driven by endTime follows
			// the target time.
			this.firstEventTimer.Interval = new TimeSpan(0, 0, 1);
			// This timer runs for every dialog, including ones that are not pauses, and is only
			// stopped by a timed close or by OnDeactivate.
			this.firstEventTimer.Tick += this.CheckTimer_Tick;
			this.firstEventTimer.Start();

			////check if wait time is provided by pause message
			if (this.resumeTimeInSeconds != 0)
			{
				// The handler is hooked only under this condition, so OnResumeCommandExecute
				// unhooks under the same condition.
				this.dispatcherTimer.Tick += this.DateTimer_Tick;
				this.dispatcherTimer.Start();
			}
		}

		/// <summary>
		/// Called when [de-activate].
		/// </summary>
		protected override void OnDeactivate()
		{
			// The null check covers deactivation without a prior activation, when the timer was
			// never created.
			if (this.firstEventTimer != null)
			{
				this.firstEventTimer.Stop();
				this.firstEventTimer.Tick -= this.CheckTimer_Tick;
			}

			base.OnDeactivate();
		}

		/// <summary>
		/// Dispose resources being used.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		protected override void OnRelease()
		{
			base.OnRelease();
		}

		/// <summary>
		/// Called when [Manual interaction ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnManualInteractionCommandExecute(EmptyCommandArgument result)
		{
			// Every button handler follows the same rule: record the matching option on
			// OutputMessage, then close.
			this.OutputMessage.SelectedOption = new ManualInteractionOption();
			this.Close();

		}

		/// <summary>
		/// Called when [Manual interaction ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnManualInteractionCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [close immediately ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnCloseImmediatelyCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new CloseImmediatelyOption();
			this.Close();
		}

		/// <summary>
		/// Called when [close immediately ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnCloseImmediatelyCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [move to safety position ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnMoveToSafetyPositionCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new MoveToSafetyPositionOption();
			this.Close();
		}

		/// <summary>
		/// Called when [move to safety position ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnMoveToSafetyPositionCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Resume ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnResumeCommandExecute(EmptyCommandArgument result)
		{
			// The option is recorded before closing so that it is already on the message when
			// ShowModal returns.
			this.OutputMessage.SelectedOption = new ResumeOption();

			////stop the timer before closing the dialog
			if (this.resumeTimeInSeconds != 0)
			{
				// The resume timer is unhooked only when OnActivate hooked it, that is, when
				// resumeTimeInSeconds is non-zero.
				this.dispatcherTimer.Tick -= this.DateTimer_Tick;
				this.dispatcherTimer.Stop();
			}

			this.Close();
		}

		/// <summary>
		/// Called when [Resume ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnResumeCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [no ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnNoCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new NoOption();
			this.Close();
		}

		/// <summary>
		/// Called when [no ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnNoCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [yes ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnYesCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new YesOption();
			this.Close();
		}

		/// <summary>
		/// Called when [yes ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnYesCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [wait ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnWaitCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new WaitOption();
			this.Close();
		}

		/// <summary>
		/// Called when [wait ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnWaitCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Eject tip and retry ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnEjectTipAndRetryCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new EjectTipAndRetryOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Eject tip and retry ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnEjectTipAndRetryCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Okay ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnOkayCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new OkOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Okay ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnOkayCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Cancel ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnCancelCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new CancelOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Cancel ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnCancelCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Stop ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnStopCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new StopRunOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Stop ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnStopCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Retry ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnRetryCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new RetryOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Retry ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnRetryCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Ignore ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnIgnoreCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new IgnoreOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Ignore ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnIgnoreCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Called when [Refill ralsatraCommand execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		protected void OnRefillCommandExecute(EmptyCommandArgument result)
		{
			this.OutputMessage.SelectedOption = new RefillOption();
			this.Close();
		}

		/// <summary>
		/// Called when [Refill ralsatraCommand can execute].
		/// </summary>
		/// <param name="result">The run result.</param>
		/// <returns>
		/// A value indicating whether the ralsatraCommand can execute or not.
		/// </returns>
		protected bool OnRefillCommandCanExecute(EmptyCommandArgument result)
		{
			return true;
		}

		/// <summary>
		/// Reevaluate execution/active state of all defined commands.
		/// </summary>
		protected override void ReevaluateCommandsCanExecute()
		{
			base.ReevaluateCommandsCanExecute();
		}
		#endregion
	}
}
