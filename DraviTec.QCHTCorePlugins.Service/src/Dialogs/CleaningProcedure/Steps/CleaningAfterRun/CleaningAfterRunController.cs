/*
 * Drives the after-run cleaning step with a Stateless state machine. The normal path is Initial,
 * then RemovingOutputPlate, then CleaningWorkTable, then Finished. Stop is permitted from the two
 * working states, and Restart leads from Finished or Stopped back to Initial. Entry actions log
 * the state, append it to the history path and set a flag that is true while cleaning runs. Start,
 * stop and finish also write audit-trail messages. A close-application event handler reports that
 * flag, so the application can be told it cannot close during cleaning.
 */
using global::DraviTec.CoreApp.Infrastructure.BaseClasses;
using global::DraviTec.CoreApp.Infrastructure.Events.Service;
using global::DraviTec.CoreApp.Infrastructure.Interfaces;
using global::DraviTec.CoreApp.Infrastructure.Services;
using static global::DraviTec.QCHTCorePlugins.Service.Resources.LogMessages;
using global::DraviTec.QCHTCorePlugins.Service.Resources;
using global::Microsoft.Practices.Composite.Events;
using global::Microsoft.Practices.Composite.Presentation.Events;
using global::Unity;
using global::Unity.Resolution;
using global::Ralsatra.ApplicationFramework.Foundation.Logging;
using global::Ralsatra.ApplicationFramework.Internationalization;
using global::Stateless;
using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.CompilerServices;
using CommonDialogsMessageKeys = DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys;
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
	public class CleaningAfterRunController : WorkflowControllerBase<CleaningAfterRunState, CleaningAfterRunTrigger>, ICleaningAfterRunController, IWorkflowControllerBase<CleaningAfterRunState, CleaningAfterRunTrigger>
	{
		private ILogAuditTrailMessageForSystemTestService _auditTrailService;

		/// <summary>
		/// True from entering RemovingOutputPlate until Finished or Stopped is entered.
		/// </summary>
		private bool _isCleaningInProgress;

		protected override IEnumerable<CleaningAfterRunState> InitialStates
		{
			get
			{
				yield return CleaningAfterRunState.Initial;
			}
		}

		/// <summary>
		/// Both Finished and Stopped end the workflow; each permits only Restart.
		/// </summary>
		protected override IEnumerable<CleaningAfterRunState> FinalStates
		{
			get
			{
				yield return CleaningAfterRunState.Finished;
				yield return CleaningAfterRunState.Stopped;
			}
		}

		public CleaningAfterRunController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
			: base(eventAggregator, logger, container)
		{
			// Resolved before the state machine is built, because the entry actions of three
			// states call this service.
			_auditTrailService = base.Container.Resolve<ILogAuditTrailMessageForSystemTestService>(Array.Empty<ResolverOverride>());
			InitializeStateMachine();
		}

		protected override void OnRestartWorkflow()
		{
		}

		protected override void InitializeStateMachine()
		{
			// Stateless does not run Initial's OnEntry when the machine is constructed, so Initial
			// is added to the path by hand at the end of this method. Triggers that a state does
			// not Permit are rejected by Stateless.
			base.WorkflowStateMachine = new StateMachine<CleaningAfterRunState, CleaningAfterRunTrigger>(CleaningAfterRunState.Initial);
			base.WorkflowStateMachine.Configure(CleaningAfterRunState.Initial).OnEntry(delegate()
			{
				LogEntry();
				// Runs on Restart, so each new run's history starts from Initial alone.
				base.HistoryPath.Clear();
				AddToCurrentPath(CleaningAfterRunState.Initial);
			}).Permit(CleaningAfterRunTrigger.RemoveOutputPlate, CleaningAfterRunState.RemovingOutputPlate)
				.OnExit(delegate()
				{
					LogExit();
				});
			base.WorkflowStateMachine.Configure(CleaningAfterRunState.RemovingOutputPlate).OnEntry(delegate()
			{
				// Start is audited on entering the first working state, not on leaving Initial.
				LogAuditTrailMessageForStart();
				_isCleaningInProgress = true;
				LogEntry();
				AddToCurrentPath(CleaningAfterRunState.RemovingOutputPlate);
			}).Permit(CleaningAfterRunTrigger.CleanWorkTable, CleaningAfterRunState.CleaningWorkTable)
				.Permit(CleaningAfterRunTrigger.Stop, CleaningAfterRunState.Stopped)
				.OnExit(delegate()
				{
					LogExit();
				});
			base.WorkflowStateMachine.Configure(CleaningAfterRunState.CleaningWorkTable).OnEntry(delegate()
			{
				LogEntry();
				_isCleaningInProgress = true;
				AddToCurrentPath(CleaningAfterRunState.CleaningWorkTable);
			}).Permit(CleaningAfterRunTrigger.Finish, CleaningAfterRunState.Finished)
				.Permit(CleaningAfterRunTrigger.Stop, CleaningAfterRunState.Stopped)
				.OnExit(delegate()
				{
					LogExit();
				});
			base.WorkflowStateMachine.Configure(CleaningAfterRunState.Finished).OnEntry(delegate()
			{
				// Finish and stop write different audit messages, so the trail shows how the run
				// ended.
				LogAuditTrailMessageForFinish();
				_isCleaningInProgress = false;
				LogEntry();
				AddToCurrentPath(CleaningAfterRunState.Finished);
			}).Permit(CleaningAfterRunTrigger.Restart, CleaningAfterRunState.Initial)
				.OnExit(delegate()
				{
					LogExit();
				});
			base.WorkflowStateMachine.Configure(CleaningAfterRunState.Stopped).OnEntry(delegate()
			{
				LogAuditTrailMessageForStop();
				_isCleaningInProgress = false;
				LogEntry();
				AddToCurrentPath(CleaningAfterRunState.Stopped);
			}).Permit(CleaningAfterRunTrigger.Restart, CleaningAfterRunState.Initial)
				.OnExit(delegate()
				{
					LogExit();
				});
			// Records the starting state that the constructor-time machine never entered through
			// OnEntry.
			AddToCurrentPath(CleaningAfterRunState.Initial);
		}

		public override void SubscribeEvents()
		{
			base.SubscribeEvents();
			// Lets this controller answer close requests; the Unsubscribe in UnsubscribeEvents
			// must use the same method group.
			base.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(OnApplicationClose);
		}

		public override void UnsubscribeEvents()
		{
			base.UnsubscribeEvents();
			base.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(OnApplicationClose);
		}

		private void LogAuditTrailMessageForStart()
		{
			RalsatraMessage messageToLog = new RalsatraMessage(CommonDialogsMessageKeys.SystemTest_Start_AuditTrail_msg, new object[1] { Labels.Page_CleaningAfterRun });
			_auditTrailService.LogSystemTestMessage(messageToLog);
		}

		private void LogAuditTrailMessageForStop()
		{
			RalsatraMessage messageToLog = new RalsatraMessage(CommonDialogsMessageKeys.SystemTest_Stop_AuditTrail_msg, new object[1] { Labels.Page_CleaningAfterRun });
			_auditTrailService.LogSystemTestMessage(messageToLog);
		}

		private void LogAuditTrailMessageForFinish()
		{
			RalsatraMessage messageToLog = new RalsatraMessage(CommonDialogsMessageKeys.SystemTest_Finish_AuditTrail_msg, new object[1] { Labels.Page_CleaningAfterRun });
			_auditTrailService.LogSystemTestMessage(messageToLog);
		}

		protected override void LogEntry()
		{
			base.LogEntry();
			// CurrentState has already changed when OnEntry runs, so the logged name is the state
			// being entered.
			RalsatraMessage ralsatraMessage = new RalsatraMessage(MessageKeys.Workflow_log, new object[1] { base.CurrentState.ToString() });
			base.Logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Workflow, ralsatraMessage);
		}

		private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
		{
			// Example: after CleanWorkTable, the flag is true and closing is refused; after Finish
			// or Stop it is false and closing is allowed.
			args.CannotClose = _isCleaningInProgress;
		}
	}
}
