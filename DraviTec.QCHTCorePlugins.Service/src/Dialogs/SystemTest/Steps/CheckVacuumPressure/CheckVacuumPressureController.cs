/*
 * Runs the vacuum pressure system test as a Stateless state machine whose starting state comes
 * from the live core engine and instrument status. A Start trigger moves the machine into
 * PreparingWorkTable. From there the machine goes through an optional lid check to
 * CheckingVacuumSystem, which places the test adapter on the worktable, starts the test on the
 * core engine and runs a progress timer. The result arrives later through
 * SystemCheckTestResultEvent, and SaveSystemTestResults turns it into Success or Failure and saves
 * it. Instrument, core engine and asynchronous lid messages can force the disconnect, connection
 * failure or lid error states at any permitted point. A shared flag makes the application refuse
 * to close while a run is active.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.ServiceModel;
  using System.Threading.Tasks;
  using Task = System.Threading.Tasks.Task;
  using DraviTec.CoreApp.Infrastructure.Utility;
  using Microsoft.Practices.Composite.Events;
  using Unity;
  using Ralsatra.ApplicationFramework.Foundation.Logging;
  using Ralsatra.ApplicationFramework.Internationalization;
  using DraviTec.Common.Infrastructure;
  using DraviTec.Common.ObjectModel.DataModel.Monitoring;
  using static DraviTec.Common.ObjectModel.Resources.Messages;
  using DraviTec.Common.ObjectModel.Worktable;
  using DraviTec.CoreApp.Infrastructure.BaseClasses;
  using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
  using DraviTec.CoreApp.Infrastructure.Events;
  using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
  using DraviTec.CoreApp.Infrastructure.Events.Service;
  using DraviTec.CoreApp.Infrastructure.Services;
  using Stateless;

  /// <summary>
  /// Entry actions on each state do the logging, audit trail and hardware calls, so the order of
  /// triggers fired by callers decides what reaches the instrument.
  /// </summary>
  public class CheckVacuumPressureController : WorkflowControllerBase<CheckVacuumPressureState, CheckVacuumPressureTrigger>, ICheckVacuumPressureController
  {
    #region Private Fields

    /// <summary>
    /// Last instrument state this controller has seen. It is captured at construction and updated
    /// by OnInstrumentStatusChanged, and SubscribeEvents compares it with the global value to catch
    /// changes missed while unsubscribed.
    /// </summary>
    private InstrumentState instrumentstate;
    private readonly ICoreEngineStatusCheckService coreEngineStatusCheckService;
    private readonly ISystemCheckService systemCheckProxyService;
    /// <summary>
    /// True from entering CheckingVacuumSystem until a stop, disconnect, connection failure or
    /// lid-open error clears it. StopTest only sends stop commands while it is set, and the Success
    /// branch of SaveSystemTestResults requires it.
    /// </summary>
    private bool isVacuumPressureStarted;
    /// <summary>
    /// Set true on entering PreparingWorkTable and false on entering any final state;
    /// OnApplicationClose reports it as CannotClose, so true means a run is in progress.
    /// </summary>
    private bool isTestCompleted;
    /// <summary>
    /// Lets SaveSystemTestResults act only on the first result after construction or a restart; it
    /// starts true, is reset by OnRestartWorkflow and is cleared once a result is handled.
    /// </summary>
    private bool isPopupDisplayed;
    private readonly ILogAuditTrailMessageForSystemTestService logSystemTestAuditTrailMessageService;
    private WorktableSocket vacuumPressureSocket;
    /// <summary>
    /// Kept in a field so UnsubscribeMonitorMessage can drop the subscriptions made on the same
    /// proxy instance by SubscribeMonitorMessage.
    /// </summary>
    private ICoreEngineMonitoringProxy coreEngineMonitoringProxy;
    /// <summary>
    /// Only filled on the Failure path of SaveSystemTestResults, so after a success it still holds
    /// whatever was there before.
    /// </summary>
    private SystemCheckTestResultEventArgs systemCheckTestResultEventArgs;

    #endregion Private Fields

    #region Constructors

    public CheckVacuumPressureController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
      : base(eventAggregator, logger, container)
    {
      // The services are resolved before InitializeStateMachine because GetInitialState reads
      // coreEngineStatusCheckService; reversing the order would dereference a null field.
      this.instrumentstate = this.GlobalVariableService.InstrumentState;
      this.coreEngineStatusCheckService = this.Container.Resolve<ICoreEngineStatusCheckService>();
      this.systemCheckProxyService = this.Container.Resolve<ISystemCheckService>();
      this.logSystemTestAuditTrailMessageService = this.Container.Resolve<ILogAuditTrailMessageForSystemTestService>();
      this.isVacuumPressureStarted = false;
      this.isPopupDisplayed = true;
      this.InitializeStateMachine();
    }

    #endregion Constructors

    #region Public Properties

    public SystemCheckTestResultEventArgs SystemCheckTestResultEventArgs
    {
      get
      {
        return this.systemCheckTestResultEventArgs;
      }

      set
      {
        this.systemCheckTestResultEventArgs = value;
      }
    }

    #endregion Public Properties

    #region Protected Properties

    /// <summary>
    /// InstrumentDisconnected and ConnectionFailure appear here and in FinalStates, since
    /// GetInitialState can start the machine in either of them.
    /// </summary>
    protected override IEnumerable<CheckVacuumPressureState> InitialStates
    {
      get
      {
        yield return CheckVacuumPressureState.Initial;
        yield return CheckVacuumPressureState.InstrumentDisconnected;
        yield return CheckVacuumPressureState.ConnectionFailure;
      }
    }

    protected override IEnumerable<CheckVacuumPressureState> FinalStates
    {
      get
      {
        yield return CheckVacuumPressureState.Failed;
        yield return CheckVacuumPressureState.Successful;
        yield return CheckVacuumPressureState.Stopped;
        yield return CheckVacuumPressureState.InstrumentDisconnected;
        yield return CheckVacuumPressureState.ConnectionFailure;
        yield return CheckVacuumPressureState.LidOpenError;
      }
    }

    #endregion Protected Properties

    #region Protected Methods

    /// <summary>
    /// Resets the one-result flag and drops the monitor and result subscriptions that
    /// CheckingVacuumSystem added, so a new run subscribes afresh instead of reacting to a stale
    /// one.
    /// </summary>
    protected override void OnRestartWorkflow()
    {
      this.isPopupDisplayed = true;
      this.UnsubscribeMonitorMessage();
      this.EventAggregator.GetEvent<SystemCheckTestResultEvent>().Unsubscribe(this.SaveSystemTestResults);
    }

    protected override void InitializeStateMachine()
    {
      // Chosen once from live status: no core engine gives ConnectionFailure, an unconnected
      // instrument gives InstrumentDisconnected, otherwise Initial.
      var initialState = this.GetInitialState();
      this.WorkflowStateMachine = new StateMachine<CheckVacuumPressureState, CheckVacuumPressureTrigger>(initialState);

      #region CheckVacuumPressureState.Initial

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.Initial)
        .OnEntry(() =>
        {
          this.LogEntry();
          // Entering Initial starts a new run, so the recorded path of any earlier run is dropped
          // before Initial is added.
          this.HistoryPath.Clear();
          this.AddToCurrentPath(CheckVacuumPressureState.Initial);
        })
        .Permit(CheckVacuumPressureTrigger.Start, CheckVacuumPressureState.PreparingWorkTable)
        .Permit(CheckVacuumPressureTrigger.ConnectionFailure, CheckVacuumPressureState.ConnectionFailure)
        .Permit(CheckVacuumPressureTrigger.InstrumentNotConnected, CheckVacuumPressureState.InstrumentDisconnected)
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.Initial

      #region CheckVacuumPressureState.PreparingWorkTable

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.PreparingWorkTable)
        .OnEntry(() =>
        {
          // Log the system test start audit trail message.
          this.LogAuditTrailMessageForStart();
          // From here until a final state, OnApplicationClose answers that the application cannot
          // close.
          this.isTestCompleted = true;
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.PreparingWorkTable);
        })
        .Permit(CheckVacuumPressureTrigger.Cancel, CheckVacuumPressureState.Stopped)
        .Permit(CheckVacuumPressureTrigger.CheckLidOpen, CheckVacuumPressureState.CheckLidOpen)
        .Permit(CheckVacuumPressureTrigger.CheckingVacuumSystem, CheckVacuumPressureState.CheckingVacuumSystem)
        .Permit(CheckVacuumPressureTrigger.ConnectionFailure, CheckVacuumPressureState.ConnectionFailure)
        .Permit(CheckVacuumPressureTrigger.InstrumentNotConnected, CheckVacuumPressureState.InstrumentDisconnected)
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.PreparingWorkTable

      #region CheckVacuumPressureState.CheckLidOpen

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.CheckLidOpen)
        .OnEntry(() =>
        {
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.CheckLidOpen, true);
          // The lid is queried inside the entry action, so this state passes straight on. An open
          // lid waits in CloseLid, while a closed lid or a failed query goes directly to the
          // vacuum check.
          if (this.IsLidOpen())
          {
            this.PerformTransition(CheckVacuumPressureTrigger.CloseLid);
          }
          else
          {
            this.PerformTransition(CheckVacuumPressureTrigger.CheckingVacuumSystem);
          }
        })
        .Permit(CheckVacuumPressureTrigger.CheckingVacuumSystem, CheckVacuumPressureState.CheckingVacuumSystem)
        .Permit(CheckVacuumPressureTrigger.CloseLid, CheckVacuumPressureState.CloseLid)
        .Permit(CheckVacuumPressureTrigger.Stop, CheckVacuumPressureState.Stopped)
        .Permit(CheckVacuumPressureTrigger.ConnectionFailure, CheckVacuumPressureState.ConnectionFailure)
        .Permit(CheckVacuumPressureTrigger.InstrumentNotConnected, CheckVacuumPressureState.InstrumentDisconnected);

      #endregion CheckVacuumPressureState.CheckLidOpen

      #region CheckVacuumPressureState.LidOpenError

      // Reached only from CheckingVacuumSystem, when ShowMessageForAsynchronous receives the
      // lid-open-during-service-task message. It has no permitted exits, so the run ends here.
      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.LidOpenError)
        .OnEntry(() =>
        {
          this.AddToCurrentPath(CheckVacuumPressureState.LidOpenError);
          this.LogAuditTrailMessageForFailByUser();
          this.isTestCompleted = false;
          this.LogEntry();
        });

      #endregion CheckVacuumPressureState.LidOpenError

      #region CheckVacuumPressureState.CloseLid

      // Waits here until a caller fires CheckingVacuumSystem once the lid is closed, or fires
      // Stop.
      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.CloseLid)
        .OnEntry(() =>
        {
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.CloseLid);
        })
        .Permit(CheckVacuumPressureTrigger.CheckingVacuumSystem, CheckVacuumPressureState.CheckingVacuumSystem)
        .Permit(CheckVacuumPressureTrigger.Stop, CheckVacuumPressureState.Stopped)
        .Permit(CheckVacuumPressureTrigger.ConnectionFailure, CheckVacuumPressureState.ConnectionFailure)
        .Permit(CheckVacuumPressureTrigger.InstrumentNotConnected, CheckVacuumPressureState.InstrumentDisconnected);

      #endregion CheckVacuumPressureState.CloseLid

      #region CheckVacuumPressureState.CheckingVacuumSystem

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.CheckingVacuumSystem)
        .OnEntry(() =>
        {
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.CheckingVacuumSystem);
          // Set before the test is started so that a Stop, disconnect or result arriving during or
          // after the start call treats the run as active.
          this.isVacuumPressureStarted = true;
          this.CheckingVacuumSystem();
        })
        .Permit(CheckVacuumPressureTrigger.Stop, CheckVacuumPressureState.Stopped)
        .Permit(CheckVacuumPressureTrigger.Success, CheckVacuumPressureState.Successful)
        .Permit(CheckVacuumPressureTrigger.Failure, CheckVacuumPressureState.Failed)
        .Permit(CheckVacuumPressureTrigger.ConnectionFailure, CheckVacuumPressureState.ConnectionFailure)
        .Permit(CheckVacuumPressureTrigger.InstrumentNotConnected, CheckVacuumPressureState.InstrumentDisconnected)
        .Permit(CheckVacuumPressureTrigger.LidOpenError, CheckVacuumPressureState.LidOpenError)
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.CheckingVacuumSystem

      #region CheckVacuumPressureState.Failed

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.Failed)
        .OnEntry(() =>
        {
          this.LogAuditTrailMessageForFailByUser();
          this.isTestCompleted = false;
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.Failed);
        })
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.Failed

      #region CheckVacuumPressureState.Stopped

      // Reached by Cancel from PreparingWorkTable or by Stop from the lid and vacuum states. Audit
      // logging and flag changes happen first, then StopTest sends the hardware stop commands.
      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.Stopped)
        .OnEntry(() =>
        {
          // Log the system test stop audit trail message.
          this.LogAuditTrailMessageForStop();
          this.isTestCompleted = false;
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.Stopped);
          this.StopTest();
        })
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.Stopped

      #region CheckVacuumPressureState.Successful

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.Successful)
        .OnEntry(() =>
        {
          // Log the system test finish audit trail message.
          this.LogAuditTrailMessageForFinish();
          this.isTestCompleted = false;
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.Successful);
        })
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.Successful

      #region CheckVacuumPressureState.InstrumentDisconnected

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.InstrumentDisconnected)
        .OnEntry(() =>
        {
          this.LogAuditTrailMessageForFailByUser();
          this.isTestCompleted = false;
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.InstrumentDisconnected);
        })
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.InstrumentDisconnected

      #region CheckVacuumPressureState.ConnectionFailure

      this.WorkflowStateMachine.Configure(CheckVacuumPressureState.ConnectionFailure)
        .OnEntry(() =>
        {
          this.LogAuditTrailMessageForFailByUser();
          this.isTestCompleted = false;
          this.LogEntry();
          this.AddToCurrentPath(CheckVacuumPressureState.ConnectionFailure);
        })
        .OnExit(() => this.LogExit());

      #endregion CheckVacuumPressureState.ConnectionFailure

      // Stateless does not run the entry action of the state a machine is constructed with, so the
      // starting state is recorded here; no entry audit message is written for it.
      this.AddToCurrentPath(initialState);
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Subscribes to monitor messages and test results first, then configures the worktable and
    /// starts the test, and finally starts the progress timer. The result is handled later by
    /// SaveSystemTestResults.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
    private void CheckingVacuumSystem()
    {
      this.SubscribeMonitorMessage();

      // Fallback duration of 150 seconds (2.5 × 60), used when the engine calls throw before the
      // estimate is returned.
      var timeRequired = 2.5 * 60;
      // Results are only listened for once a run has begun; OnRestartWorkflow and
      // UnsubscribeEvents remove this subscription again.
      this.EventAggregator.GetEvent<SystemCheckTestResultEvent>().Subscribe(this.SaveSystemTestResults);
      var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
      var labwareProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
      var runControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
      try
      {
        var systemAdapter = labwareProxy.GetAdapterFromDB(Constants.CHECKVACUUMPRESSURE_ADAPTER);
        // FirstOrDefault leaves Plate null when no compatible plate has the expected id.
        systemAdapter.Plate = systemAdapter.CompatiblePlates.Where(s => s.PlateId == Constants.CHECKVACUUMPRESSURE_PLATE).FirstOrDefault();
        this.vacuumPressureSocket = new WorktableSocket
        {
          SocketType = SocketType.Adapter,
          SocketContent = systemAdapter,
          SocketName = Constants.CHECKVACUUMPRESSURE_SOCKETNAME
        };

        // The adapter socket is placed on the worktable before the estimate is requested and the
        // test is started.
        runControlProxy.UpdateWorkTableWithSocket(this.vacuumPressureSocket);
        timeRequired = maintenanceProxy.GetEstimatedTimeForSystemCheck(1, AnalysisTypeEnum.CheckVacuumPressure);
        maintenanceProxy.VacuumPressureTest();
      }
      catch (EndpointNotFoundException ex)
      {
        // Communication errors are only logged. The state stays CheckingVacuumSystem and the
        // progress timer below still runs with whatever duration was reached, for example 150 if
        // the estimate call failed.
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (CommunicationException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (TimeoutException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      finally
      {
        this.CloseConnection(maintenanceProxy);
      }

      // The timer is started on a separate task so the entry action returns without waiting. The
      // cast truncates, so an estimate of 150.7 seconds becomes 150.
      var t = new Task(() =>
      {
        this.InitializeProgressTimer((int)timeRequired, true);
      });
      t.Start();
    }

    /// <summary>
    /// Sends the vacuum stop and then the test stop only when a run is marked active. The flag is
    /// cleared only if both calls succeed, and communication errors are logged without being
    /// rethrown.
    /// </summary>
    private void StopTest()
    {
      var coreEngineMaintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
      var roboticProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

      try
      {
        if (this.isVacuumPressureStarted)
        {
          roboticProxy.StopVacuum();           
          coreEngineMaintenanceProxy.StopTest();
          this.isVacuumPressureStarted = false;
        }
      }
      catch (EndpointNotFoundException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (CommunicationException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (TimeoutException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      finally
      {
        this.CloseConnection(coreEngineMaintenanceProxy);
      }
    }

    /// <summary>
    /// Events published while this controller was unsubscribed are missed, so a changed instrument
    /// state since the last one seen triggers a restart.
    /// </summary>
    public override void SubscribeEvents()
    {
      this.EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumentStatusChanged);
      this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.OnCoreEngineStatusChanged);
      this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(this.ShowMessageForAsynchronous);
      this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(this.OnApplicationClose);

      if (this.GlobalVariableService.InstrumentState != this.instrumentstate)
      {
        this.RestartWorkflow();
      }
    }

    /// <summary>
    /// Also removes the result and monitor subscriptions that CheckingVacuumSystem may have added,
    /// so a closed dialog no longer reacts to test results.
    /// </summary>
    public override void UnsubscribeEvents()
    {
      base.UnsubscribeEvents();
      this.EventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStatusChanged);
      this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusChanged);
      this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
      this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(this.OnApplicationClose);
      this.EventAggregator.GetEvent<SystemCheckTestResultEvent>().Unsubscribe(this.SaveSystemTestResults);
      this.UnsubscribeMonitorMessage();
    }

    /// <summary>
    /// A disconnect marks the run inactive and moves to InstrumentDisconnected where permitted. Any
    /// other state fires Restart only when the current state permits that trigger.
    /// </summary>
    private void OnInstrumentStatusChanged(InstrumentStatusEventArgs args)
    {
      this.instrumentstate = args.InstrumentState;

      if (args.InstrumentState == Common.Infrastructure.InstrumentState.Disconnected)
      {
        this.isVacuumPressureStarted = false;

        if (this.WorkflowStateMachine.CanFire(CheckVacuumPressureTrigger.InstrumentNotConnected))
        {
          this.PerformTransition(CheckVacuumPressureTrigger.InstrumentNotConnected);
        }
      }
      else if (this.WorkflowStateMachine.CanFire(CheckVacuumPressureTrigger.Restart))
      {
        this.PerformTransition(CheckVacuumPressureTrigger.Restart);
      }
    }

    /// <summary>
    /// A stopped core engine marks the run inactive and moves to ConnectionFailure where permitted;
    /// a running core engine restarts the workflow whatever the current state.
    /// </summary>
    private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
    {
      if (!args.IsCoreEngineRunning)
      {
        this.isVacuumPressureStarted = false;

        if (this.WorkflowStateMachine.CanFire(CheckVacuumPressureTrigger.ConnectionFailure))
        {
          this.PerformTransition(CheckVacuumPressureTrigger.ConnectionFailure);
        }
      }
      else
      {
        this.RestartWorkflow();
      }
    }

    /// <summary>
    /// The core engine is checked first, so when both the engine and the instrument are down the
    /// result is ConnectionFailure.
    /// </summary>
    private CheckVacuumPressureState GetInitialState()
    {
      if (!this.coreEngineStatusCheckService.IsCoreEngineRunning)
      {
        return CheckVacuumPressureState.ConnectionFailure;
      }

      if (!this.IsInstrumentConnected())
      {
        return CheckVacuumPressureState.InstrumentDisconnected;
      }

      return CheckVacuumPressureState.Initial;
    }

    /// <summary>
    /// Connected, ServiceTask and Analysis count as connected; any other instrument state makes
    /// GetInitialState return InstrumentDisconnected.
    /// </summary>
    private bool IsInstrumentConnected()
    {
      if (this.GlobalVariableService.InstrumentState == Common.Infrastructure.InstrumentState.Connected
            || this.GlobalVariableService.InstrumentState == Common.Infrastructure.InstrumentState.ServiceTask
            || this.GlobalVariableService.InstrumentState == Common.Infrastructure.InstrumentState.Analysis)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns false when the query throws a communication error, so a failed query is treated like
    /// a closed lid and the run goes on to CheckingVacuumSystem.
    /// </summary>
    private bool IsLidOpen()
    {
      var isLidOpen = false;
      var coreEngineProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

      try
      {
        if (coreEngineProxy.IsLidOpen())
        {
          isLidOpen = true;
        }   
      }
      catch (EndpointNotFoundException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (CommunicationException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (TimeoutException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      finally
      {
        this.CloseConnection(coreEngineProxy);
      }

      return isLidOpen;
    }

    /// <summary>
    /// Only the lid-open-during-service-task message is acted on, and only where LidOpenError is
    /// permitted, which is CheckingVacuumSystem; the active flag is cleared after the transition.
    /// </summary>
    private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
    {
      if (args.Message.Message.MessageId == MessageKeys.CoreEngine_LidOpenDuringServiceTask.Id
       && this.WorkflowStateMachine.CanFire(CheckVacuumPressureTrigger.LidOpenError))
      {
        this.PerformTransition(CheckVacuumPressureTrigger.LidOpenError);
        this.isVacuumPressureStarted = false;
      }
    }

    /// <summary>
    /// Acts on the first result only, saves it and then ignores later results until a restart. Both
    /// flags 0 gives Failure unless the state is already Failed. Otherwise, an active run with
    /// InstrumentState 0 gives Success: OverallResult 1 with InstrumentState 0 succeeds, and a
    /// non-zero InstrumentState changes no state but the result is still saved.
    /// </summary>
    private void SaveSystemTestResults(SystemCheckTestResultEventArgs args)
    {
      if (this.isPopupDisplayed)
      {
        if (args.TestResult.OverallResult == 0 && args.TestResult.InstrumentState == 0 &&
          this.CurrentState != CheckVacuumPressureState.Failed)
        {
          CompleteAction();
          if (this.WorkflowStateMachine.CanFire(CheckVacuumPressureTrigger.Failure))
          {
            this.SystemCheckTestResultEventArgs = args;
            this.PerformTransition(CheckVacuumPressureTrigger.Failure);
          }
        }
        else if (this.isVacuumPressureStarted && args.TestResult.InstrumentState == 0)
        {
          CompleteAction();
          if (this.WorkflowStateMachine.CanFire(CheckVacuumPressureTrigger.Success))
          {
            this.PerformTransition(CheckVacuumPressureTrigger.Success);
          }
        }

        // Cleared before saving, so the result is recorded and later results are ignored even if
        // no transition was permitted.
        this.isPopupDisplayed = false;      
        this.systemCheckProxyService.SaveSystemCheckTestResults(args.TestResult, Resources.Labels.CheckVacuumPressure_SaveResult);
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
    private void CloseConnection(ICommunicationObject proxy)
    {
      if (proxy != null)
      {
        ProxyCloseConnection.CloseConnection(proxy, this.Logger);
      }
    }

    private void UnsubscribeMonitorMessage()
    {
      // Returns early when no proxy was resolved yet or its channel is no longer open, for example
      // before the first run or after a connection loss.
      if (this.coreEngineMonitoringProxy == null || this.coreEngineMonitoringProxy.State != CommunicationState.Opened)
      {
        return;
      }

      try
      {
        this.coreEngineMonitoringProxy.Unsubscribe(MessageClass.OperatingSystem);
        this.coreEngineMonitoringProxy.Unsubscribe(MessageClass.LabwareStatus);
        this.coreEngineMonitoringProxy.Unsubscribe(MessageClass.WorktableStatus);
        this.coreEngineMonitoringProxy.Unsubscribe(MessageClass.Instrument);
      }
      catch (EndpointNotFoundException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (CommunicationException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (TimeoutException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
    }

    /// <summary>
    /// Resolves a proxy on each call and replaces the field, then subscribes the same four message
    /// classes that UnsubscribeMonitorMessage removes; errors are logged and the run continues.
    /// </summary>
    private void SubscribeMonitorMessage()
    {
      try
      {
        this.coreEngineMonitoringProxy = this.Container.Resolve<ICoreEngineMonitoringProxy>();
        this.coreEngineMonitoringProxy.Subscribe(MessageClass.OperatingSystem);
        this.coreEngineMonitoringProxy.Subscribe(MessageClass.LabwareStatus);
        this.coreEngineMonitoringProxy.Subscribe(MessageClass.WorktableStatus);
        this.coreEngineMonitoringProxy.Subscribe(MessageClass.Instrument);
      }
      catch (EndpointNotFoundException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (CommunicationException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
      catch (TimeoutException ex)
      {
        this.Logger.Log(RalsatraLogCategory.Exception, ex);
      }
    }

    /// <summary>
    /// Blocks closing while a run is active, that is, between PreparingWorkTable and any final
    /// state.
    /// </summary>
    private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
    {
      args.CannotClose = this.isTestCompleted;
    }

    #endregion Private Methods

    #region Audit Trail

    /// <summary>
    /// The four audit helpers differ only in message key and all pass the
    /// CheckVacuumPressure_SaveResult label as the argument. Start is logged from
    /// PreparingWorkTable, Stop from Stopped and Finish from Successful.
    /// </summary>
    private void LogAuditTrailMessageForStart()
    {
      // Log 'System test run start' message.
      RalsatraMessage message = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Start_AuditTrail_msg, new object[] { DraviTec.QCHTCorePlugins.Service.Resources.Labels.CheckVacuumPressure_SaveResult });
      this.logSystemTestAuditTrailMessageService.LogSystemTestMessage(message);
    }

    private void LogAuditTrailMessageForStop()
    {
      // Log 'System test run was stopped' message.
      RalsatraMessage message = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Stop_AuditTrail_msg, new object[] { DraviTec.QCHTCorePlugins.Service.Resources.Labels.CheckVacuumPressure_SaveResult });
      this.logSystemTestAuditTrailMessageService.LogSystemTestMessage(message);
    }

    /// <summary>
    /// Whatever its name says, this logs the stopped-by-system key and is used on entry to Failed,
    /// LidOpenError, InstrumentDisconnected and ConnectionFailure.
    /// </summary>
    private void LogAuditTrailMessageForFailByUser()
    {
      // Log 'System test was stopped by the system' message.
      RalsatraMessage message = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg, new object[] { DraviTec.QCHTCorePlugins.Service.Resources.Labels.CheckVacuumPressure_SaveResult });
      this.logSystemTestAuditTrailMessageService.LogSystemTestMessage(message);
    }

    private void LogAuditTrailMessageForFinish()
    {
      // Log 'System test run was finished' message.
      RalsatraMessage message = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Finish_AuditTrail_msg, new object[] { DraviTec.QCHTCorePlugins.Service.Resources.Labels.CheckVacuumPressure_SaveResult });
      this.logSystemTestAuditTrailMessageService.LogSystemTestMessage(message);
    }

    #endregion Audit Trail
  }
}
