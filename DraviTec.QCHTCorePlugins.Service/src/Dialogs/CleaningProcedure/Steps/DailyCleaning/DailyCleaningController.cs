/*
 * Runs the daily cleaning procedure as a Stateless state machine. The operator steps go from
 * covering unused tips to pouring water. The controller then checks the vacuum pump, flushes the
 * lines on a background task, and waits for the decontamination time before the final wipe.
 * Instrument-status, core-engine-status, asynchronous-message and application-close events are fed
 * in through SubscribeEvents; they can force the machine into a failure state or restart it. The
 * flag cancelWorkflowOnChanges is shared by the timer callback, the flush task and the next-state
 * handler. Automatic transitions happen only while it is false, which is during FlushingLines and
 * Waiting. Audit-trail entries are written when the procedure starts, stops, fails or finishes.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Task = System.Threading.Tasks.Task;
    using Common.Infrastructure;
    using Common.ObjectModel.DataModel.Monitoring;
    using static Common.ObjectModel.Resources.ErrorMessages;
    using CoreApp.CommonDialogs.Events;
    using CoreApp.Infrastructure.BaseClasses;
    using CoreApp.Infrastructure.CoreEngineProxy;
    using CoreApp.Infrastructure.Events;
    using CoreApp.Infrastructure.Events.InstrumentStatus;
    using CoreApp.Infrastructure.Events.Service;
    using CoreApp.Infrastructure.Interfaces;
    using CoreApp.Infrastructure.Services;
    using CoreApp.Infrastructure.Utility;
    using CoreApp.ObjectModel.DataType;
    using Instrument = DraviTec.CoreApp.ObjectModel.DataType.Instrument;
    using CoreApp.ObjectModel.Plugin;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
    using Resources;
    using Stateless;

    /// <summary>
    /// Drives the daily cleaning workflow. The base class supplies the state machine, the history
    /// path, the progress timer and the PerformTransition helper.
    /// </summary>
    public class DailyCleaningController : WorkflowControllerBase<DailyCleaningState, DailyCleaningTrigger>, IDailyCleaningController
    {
        /// <summary>
        /// Guards every automatic transition. While it is true, timer expiry and the
        /// flush-completion event do not advance the machine. Only the FlushingLines and Waiting
        /// entries clear it. Restarts, stops, failures and error or disconnect events set it again.
        /// </summary>
        private bool cancelWorkflowOnChanges;

        /// <summary>
        /// Instrument state last seen by this controller. SubscribeEvents compares it with the
        /// global state to detect changes that happened while the controller was unsubscribed.
        /// </summary>
        private InstrumentState instrumentState;

        /// <summary>
        /// True from entering FlushingLines until entering WipingWasteChamber. A Stop in that
        /// window makes StopApplyVacuum stop the running vacuum.
        /// </summary>
        private bool isTwoStepCleanFlushingLines;

        private ICoreEngineMonitoringProxy monitoringProxy;

        private IBusyDialogViewModel busyDialogViewModel;

        /// <summary>
        /// Set only after CleanVacuumStationWithVolume returns without an exception.
        /// OnNextStateExecute moves on to WipingWasteChamber only when it is true.
        /// </summary>
        private bool wipeExcessLiquidCalled = false;

        private ILogAuditTrailMessageForSystemTestService logAuditTrailMessageForSystemTestService;

        public DailyCleaningController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
            : base(eventAggregator, logger, container)
        {
            // The state machine is built first, choosing its initial state from the live
            // core-engine and instrument status. The cached instrument state and the resolved
            // proxies are read afterwards.
            this.InitializeStateMachine();

            this.instrumentState = this.GlobalVariableService.InstrumentState;

            this.monitoringProxy = this.Container.Resolve<ICoreEngineMonitoringProxy>();
            this.busyDialogViewModel = this.Container.Resolve<IBusyDialogViewModel>();
            this.logAuditTrailMessageForSystemTestService = this.Container.Resolve<ILogAuditTrailMessageForSystemTestService>();
        }

        /// <summary>
        /// Initial, InstrumentNotConnected and ConnectionFailed count as initial states; the last
        /// two are also listed as final states.
        /// </summary>
        protected override IEnumerable<DailyCleaningState> InitialStates
        {
            get
            {
                yield return DailyCleaningState.Initial;
                yield return DailyCleaningState.InstrumentNotConnected;
                yield return DailyCleaningState.ConnectionFailed;
            }
        }

        /// <summary>
        /// In any of these states OnApplicationClose lets the application close, as it does in the
        /// initial states.
        /// </summary>
        protected override IEnumerable<DailyCleaningState> FinalStates
        {
            get
            {
                yield return DailyCleaningState.Finished;
                yield return DailyCleaningState.Stopped;
                yield return DailyCleaningState.ConnectionFailed;
                yield return DailyCleaningState.InstrumentNotConnected;
                yield return DailyCleaningState.VacuumPumpFailed;
            }
        }

        /// <summary>
        /// Reads the global settings afresh on every access through LoadGlobalSettings. Wait
        /// multiplies the value by 60 before starting the timer.
        /// </summary>
        public int DecontaminationTime
        {
            get
            {
                return this.LoadGlobalSettings().DecontaminationTime.Value;
            }
        }

        /// <summary>
        /// Mirrors SubscribeEvents. A communication failure while unsubscribing from the monitoring
        /// proxy is logged, and the event handlers are still detached.
        /// </summary>
        public override void UnsubscribeEvents()
        {
            this.EventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumentStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.OnCoreEngineStatusChanged);
            this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
            this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Unsubscribe(this.OnApplicationClose);

            // Each of the three communication exceptions is only logged, so an unreachable core
            // engine does not stop the unsubscribe.
            try
            {
                this.monitoringProxy.Unsubscribe(MessageClass.System);
                this.monitoringProxy.Unsubscribe(MessageClass.Info);
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
        }

        /// <summary>
        /// Subscribes the monitoring proxy to System and Info messages, then attaches the event
        /// handlers. A monitoring failure is logged and the handlers are attached anyway.
        /// </summary>
        public override void SubscribeEvents()
        {
            try
            {
                this.monitoringProxy.Subscribe(MessageClass.System);
                this.monitoringProxy.Subscribe(MessageClass.Info);
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }

            this.EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(new Action<InstrumentStatusEventArgs>(this.OnInstrumentStatusChanged));
            this.EventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(new Action<CoreEngineStatusCheckEventArgs>(this.OnCoreEngineStatusChanged));
            this.EventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(new Action<CoreEngineAsynchronousMessageEventArguments>(this.ShowMessageForAsynchronous));
            this.EventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>().Subscribe(this.OnApplicationClose);

            // If the instrument state changed while the controller was not listening, the workflow
            // starts over. For example, cached Idle and current Error triggers a restart.
            if (this.GlobalVariableService.InstrumentState != this.instrumentState)
            {
                this.RestartWorkflow();
            }
        }

        /// <summary>
        /// Finds the settings core plugin through the plugin manager and asks its settings service
        /// for the global settings, cast to QCHTGlobalSettings.
        /// </summary>
        private QCHTGlobalSettings LoadGlobalSettings()
        {
            var pluginmanager = this.Container.Resolve<IPluginManager>();
            // Selects the settings core plugin of the QIAcubeHT in the configuration environment, as
            // the experiment plug-in does. Its settings service supplies the global settings.
            var pluginToload = pluginmanager.CorePlugins
                .Where(t => t.AvailableInEnvironments.Any(e => e == "Config") && t.Name == "Settings" && t.PluginKey.Instrument == Instrument.QIAcubeHT).FirstOrDefault();
            // A matching plugin must exist. With none, FirstOrDefault yields null and reading its
            // PluginKey throws.
            var settingsService = pluginmanager.Resolve<ISettingsService>(pluginToload.PluginKey as CorePluginKey);
            return settingsService.LoadGlobalSettings() as QCHTGlobalSettings;
        }

        /// <summary>
        /// Resets the flags on restart. Setting cancelWorkflowOnChanges to true makes a pending
        /// timer expiry or flush-completion event from the previous run do nothing.
        /// </summary>
        protected override void OnRestartWorkflow()
        {
            this.cancelWorkflowOnChanges = true;
            this.wipeExcessLiquidCalled = false;
        }

        /// <summary>
        /// The configured path is Initial, CoveringUnusedTips, RemovingUsedReagents, PouringWater,
        /// CheckingVacuumPump, FlushingLines, WipingWasteChamber, Waiting, WipingExcessLiquid,
        /// Finished. Every non-terminal state can go to InstrumentNotConnected or ConnectionFailed.
        /// Stop is permitted in every non-terminal state except Initial and CheckingVacuumPump.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TR: Needed as the state machine is complex.")]
        protected override void InitializeStateMachine()
        {
            // Cleared here because the method also builds a fresh machine, and a stale true value
            // would make a later Stop call StopVacuum.
            this.isTwoStepCleanFlushingLines = false;

            var initialState = this.GetInitialState();
            this.WorkflowStateMachine = new StateMachine<DailyCleaningState, DailyCleaningTrigger>(initialState);

            this.WorkflowStateMachine.Configure(DailyCleaningState.Initial)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.cancelWorkflowOnChanges = true;
                    // Entering Initial starts a new history, so the path of any earlier run is
                    // dropped.
                    this.HistoryPath.Clear();
                    this.AddToCurrentPath(DailyCleaningState.Initial);
                })
                .Permit(DailyCleaningTrigger.CoverUnusedTips, DailyCleaningState.CoveringUnusedTips)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.CoveringUnusedTips)
                .OnEntry(() =>
                {
                    // The start audit entry is written on leaving Initial for the first operator
                    // step, not when the dialog opens.
                    this.LogAuditTrailMessageForStart();
                    this.LogEntry();
                    this.cancelWorkflowOnChanges = true;
                    this.AddToCurrentPath(DailyCleaningState.CoveringUnusedTips);
                })
                .Permit(DailyCleaningTrigger.RemoveUsedReagents, DailyCleaningState.RemovingUsedReagents)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.RemovingUsedReagents)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.RemovingUsedReagents);
                })
                .Permit(DailyCleaningTrigger.PourWater, DailyCleaningState.PouringWater)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.PouringWater)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.PouringWater);
                })
                .Permit(DailyCleaningTrigger.CheckVacuumPump, DailyCleaningState.CheckingVacuumPump)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Transient state. Its entry action checks the pump and immediately fires FlushLines,
            // VacuumPumpFailure or InstrumentNotConnected. Stop is not permitted here.
            this.WorkflowStateMachine.Configure(DailyCleaningState.CheckingVacuumPump)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.CheckingVacuumPump, true);
                    this.CheckVacuumPump();
                })
                .Permit(DailyCleaningTrigger.FlushLines, DailyCleaningState.FlushingLines)
                .Permit(DailyCleaningTrigger.VacuumPumpFailure, DailyCleaningState.VacuumPumpFailed)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.FlushingLines)
                .OnEntry(() =>
                {
                    // One of only two states that allow automatic advancing. The flush task's
                    // completion event and OnNextStateExecute depend on this flag being false.
                    this.cancelWorkflowOnChanges = false;
                    // Marks that the vacuum may be running, so a Stop from this state stops it.
                    this.isTwoStepCleanFlushingLines = true;
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.FlushingLines);
                    this.FlushLines();
                })
                .Permit(DailyCleaningTrigger.WipeWasteChamber, DailyCleaningState.WipingWasteChamber)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.VacuumPumpFailure, DailyCleaningState.VacuumPumpFailed)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.WipingWasteChamber)
                .OnEntry(() =>
                {
                    // Flushing has ended, so a later Stop skips StopVacuum.
                    this.isTwoStepCleanFlushingLines = false;
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.WipingWasteChamber);
                })
                .Permit(DailyCleaningTrigger.Wait, DailyCleaningState.Waiting)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.Waiting)
                .OnEntry(() =>
                {
                    // Clears the guard so that OnTimerFinished may fire WipeExcessLiquid when the
                    // decontamination timer runs out.
                    this.cancelWorkflowOnChanges = false;
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.Waiting);
                    this.Wait();
                })
                .Permit(DailyCleaningTrigger.WipeExcessLiquid, DailyCleaningState.WipingExcessLiquid)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.WipingExcessLiquid)
                .OnEntry(() =>
                {
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.WipingExcessLiquid);
                })
                .Permit(DailyCleaningTrigger.Finish, DailyCleaningState.Finished)
                .Permit(DailyCleaningTrigger.Stop, DailyCleaningState.Stopped)
                .Permit(DailyCleaningTrigger.InstrumentNotConnected, DailyCleaningState.InstrumentNotConnected)
                .Permit(DailyCleaningTrigger.ConnectionFailure, DailyCleaningState.ConnectionFailed)
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.Finished)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFinish();
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.Finished);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Stopped also runs StopApplyVacuum. This stops the vacuum only when the stop came
            // during flushing.
            this.WorkflowStateMachine.Configure(DailyCleaningState.Stopped)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForStop();
                    this.cancelWorkflowOnChanges = true;
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.Stopped);
                    this.StopApplyVacuum();
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.VacuumPumpFailed)
                .OnEntry(() =>
                {
                    // VacuumPumpFailed, ConnectionFailed and InstrumentNotConnected all write the
                    // same stopped-by-system audit entry.
                    this.LogAuditTrailMessageForFailByUser();
                    this.cancelWorkflowOnChanges = true;
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.VacuumPumpFailed);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            this.WorkflowStateMachine.Configure(DailyCleaningState.ConnectionFailed)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.cancelWorkflowOnChanges = true;
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.ConnectionFailed);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // This state does not set cancelWorkflowOnChanges itself. OnInstrumentStatusChanged
            // sets it before firing the trigger, and CheckVacuumPump fires the trigger only from
            // CheckingVacuumPump, where the flag is already true.
            this.WorkflowStateMachine.Configure(DailyCleaningState.InstrumentNotConnected)
                .OnEntry(() =>
                {
                    this.LogAuditTrailMessageForFailByUser();
                    this.LogEntry();
                    this.AddToCurrentPath(DailyCleaningState.InstrumentNotConnected);
                })
                .OnExit(() =>
                {
                    this.LogExit();
                });

            // Stateless does not run the entry action of the state a machine is created in, so the
            // initial state is added to the path here.
            this.AddToCurrentPath(initialState);
        }

        /// <summary>
        /// Decides the starting state from the live services. A stopped core engine gives
        /// ConnectionFailed, an Error instrument state gives InstrumentNotConnected, and anything
        /// else gives Initial. The engine check comes first, so an engine that is down wins over an
        /// instrument error.
        /// </summary>
        private DailyCleaningState GetInitialState()
        {
            ICoreEngineStatusCheckService coreEngineStatusCheckService = this.Container.Resolve<ICoreEngineStatusCheckService>();

            if (coreEngineStatusCheckService.IsCoreEngineRunning == false)
            {
                return DailyCleaningState.ConnectionFailed;
            }
            else
            {
                var globalVariableService = this.Container.Resolve<IGlobalVariableService>();
                if (globalVariableService.InstrumentState == InstrumentState.Error)
                {
                    return DailyCleaningState.InstrumentNotConnected;
                }
            }

            return DailyCleaningState.Initial;
        }

        private void Wait()
        {
            // Converts the setting with a factor of 60. A DecontaminationTime of 10 starts the
            // timer with 600.
            this.InitializeProgressTimer(this.DecontaminationTime * 60, true);
        }

        /// <summary>
        /// Both the flush timer and the wait timer end here. WipeExcessLiquid is permitted only
        /// from Waiting, so expiry during FlushingLines causes no transition. In FlushingLines the
        /// move on waits for the flush task instead.
        /// </summary>
        protected override void OnTimerFinished(TimerFinishedEventArgs obj)
        {
            base.OnTimerFinished(obj);
            if (!this.cancelWorkflowOnChanges)
            {
                if (this.WorkflowStateMachine.CanFire(DailyCleaningTrigger.WipeExcessLiquid))
                {
                    this.PerformTransition(DailyCleaningTrigger.WipeExcessLiquid);
                }
            }
        }

        /// <summary>
        /// Starts the flush. The progress timer only shows progress, while the state change comes
        /// from the background clean call through ExecuteNextStateServiceEvent and
        /// OnNextStateExecute.
        /// </summary>
        private void FlushLines()
        {
            var coreEngineRobotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            // The displayed flush length is 12, or 28 when the robot is not yet initialized.
            int flushingTime = 12;
            if (coreEngineRobotAccessProxy.IsRobotInitialized() == false)
            {
                flushingTime = 28;
            }

            // One-shot subscription. OnNextStateExecute removes itself on its first call, so each
            // flush gets exactly one subscription.
            this.EventAggregator.GetEvent<ExecuteNextStateServiceEvent>().Subscribe(this.OnNextStateExecute);

            this.InitializeProgressTimer(flushingTime, false);

            Task.Factory.StartNew(() =>
            {
                {
                    try
                    {
                        // Runs off the UI thread. The flag is set only if the call returns; any of
                        // the three communication exceptions leaves it false, which keeps
                        // OnNextStateExecute from advancing.
                        coreEngineRobotAccessProxy.CleanVacuumStationWithVolume(20);
                        this.wipeExcessLiquidCalled = true;
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        this.Logger.Log(RalsatraLogCategory.Error, ex);
                    }
                    catch (CommunicationException ex)
                    {
                        this.Logger.Log(RalsatraLogCategory.Error, ex);
                    }
                    catch (TimeoutException ex)
                    {
                        this.Logger.Log(RalsatraLogCategory.Error, ex);
                    }
                    finally
                    {
                        this.CloseConnection(coreEngineRobotAccessProxy);
                    }
                }

                // Publishes unless the machine is back in Initial with the guard cleared. When the
                // guard is true the handler still runs, unsubscribes and does nothing else.
                if (this.cancelWorkflowOnChanges || this.CurrentState != DailyCleaningState.Initial)
                {
                    this.EventAggregator.GetEvent<ExecuteNextStateServiceEvent>().Publish(new ExecuteNextStateServiceEventArgs());
                }
            });
        }

        /// <summary>
        /// Called from the Stopped entry. It acts only when the stop interrupted flushing, and
        /// shows a busy dialog while the robot is not initialized. ShowMessageForAsynchronous
        /// closes that dialog once initialization completes.
        /// </summary>
        private void StopApplyVacuum()
        {
            var coreEngineRobotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            try
            {
                this.cancelWorkflowOnChanges = true;
                if (this.isTwoStepCleanFlushingLines)
                {
                    // Clearing the flag keeps a late flush-completion event from advancing a
                    // stopped workflow.
                    this.wipeExcessLiquidCalled = false;
                    if (coreEngineRobotAccessProxy.IsRobotInitialized() == false)
                    {
                        this.busyDialogViewModel.Show(Labels.DailyCleaning_Stop_msg);
                    }

                    coreEngineRobotAccessProxy.StopVacuum();
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineRobotAccessProxy);
            }
        }

        /// <summary>
        /// Handles the flush task's completion. After the unsubscribe, a lost pump vacuum leads to
        /// VacuumPumpFailure. Otherwise a successful clean call leads to WipingWasteChamber, unless
        /// the machine is already there.
        /// </summary>
        private void OnNextStateExecute(ExecuteNextStateServiceEventArgs args)
        {
            this.EventAggregator.GetEvent<ExecuteNextStateServiceEvent>().Unsubscribe(this.OnNextStateExecute);

            var coreEngineRobotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            try
            {
                // With the guard set (stopped, restarted, disconnected) the event is ignored.
                if (!this.cancelWorkflowOnChanges)
                {
                    if (coreEngineRobotAccessProxy.GetVacuumStatus() == false)
                    {
                        this.PerformTransition(DailyCleaningTrigger.VacuumPumpFailure);
                        return;
                    }

                    // If the clean call failed, the flag is false and nothing fires. The machine
                    // then stays in FlushingLines, where Stop is still permitted.
                    if (this.CurrentState != DailyCleaningState.WipingWasteChamber && this.wipeExcessLiquidCalled == true)
                    {
                        this.CompleteAction();
                        this.PerformTransition(DailyCleaningTrigger.WipeWasteChamber);
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineRobotAccessProxy);
            }
        }

        /// <summary>
        /// Runs from the CheckingVacuumPump entry action. An Error instrument is checked before the
        /// robot proxy is contacted. On a communication exception the error is logged and no
        /// trigger fires.
        /// </summary>
        private void CheckVacuumPump()
        {
            var globalVariableService = this.Container.Resolve<IGlobalVariableService>();

            if (globalVariableService.InstrumentState == InstrumentState.Error)
            {
                this.PerformTransition(DailyCleaningTrigger.InstrumentNotConnected);
                return;
            }

            var coreEngineRobotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();

            try
            {
                if (coreEngineRobotAccessProxy.GetVacuumStatus() == false)
                {
                    this.PerformTransition(DailyCleaningTrigger.VacuumPumpFailure);
                    return;
                }

                this.PerformTransition(DailyCleaningTrigger.FlushLines);
            }
            catch (EndpointNotFoundException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                this.Logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineRobotAccessProxy);
            }
        }

        /// <summary>
        /// Caches the new state. Error moves the machine to InstrumentNotConnected where that is
        /// permitted; any other state fires Restart only where the current state permits it.
        /// </summary>
        private void OnInstrumentStatusChanged(InstrumentStatusEventArgs args)
        {
            this.instrumentState = args.InstrumentState;
            if (args.InstrumentState == InstrumentState.Error)
            {
                // Set before the transition, so that timer or flush callbacks already queued
                // cannot advance the workflow.
                this.cancelWorkflowOnChanges = true;
                if (this.WorkflowStateMachine.CanFire(DailyCleaningTrigger.InstrumentNotConnected))
                {
                    this.PerformTransition(DailyCleaningTrigger.InstrumentNotConnected);
                    return;
                }
            }
            else if (this.WorkflowStateMachine.CanFire(DailyCleaningTrigger.Restart))
            {
                this.PerformTransition(DailyCleaningTrigger.Restart);
            }
        }

        /// <summary>
        /// An engine that stops moves the machine to ConnectionFailed where permitted and clears
        /// the flush result. Any event reporting the engine as running restarts the workflow.
        /// </summary>
        private void OnCoreEngineStatusChanged(CoreEngineStatusCheckEventArgs args)
        {
            if (!args.IsCoreEngineRunning)
            {
                this.cancelWorkflowOnChanges = true;
                this.wipeExcessLiquidCalled = false;
                if (this.WorkflowStateMachine.CanFire(DailyCleaningTrigger.ConnectionFailure))
                {
                    this.PerformTransition(DailyCleaningTrigger.ConnectionFailure);
                }
            }
            else
            {
                this.RestartWorkflow();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PB: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // Accepts null and closes non-null proxies through the shared helper, which logs with
            // this controller's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.Logger);
            }
        }

        /// <summary>
        /// Closes the busy dialog shown by StopApplyVacuum once the core engine reports
        /// initialization complete, but only while the workflow is Stopped and the dialog is
        /// active.
        /// </summary>
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            if (args.Message.Message.MessageId == MessageKeys.CoreEngine_InitializationComplete.Id)
            {
                // Added condition to close dialog after robot initialization complete
                if (this.CurrentState == DailyCleaningState.Stopped)
                {
                    var vm = (ViewModelBase)this.busyDialogViewModel;
                    if (vm.IsActive)
                    {
                        this.busyDialogViewModel.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Blocks application close while the procedure is under way. It allows closing only in an
        /// initial or final state; for example Waiting sets CannotClose to true.
        /// </summary>
        private void OnApplicationClose(CannotCloseApplicationInTestExecutionEventArgs args)
        {
            if (this.IsInFinalState || this.IsInInitialState)
            {
                args.CannotClose = false;
            }
            else
            {
                args.CannotClose = true;
            }
        }

        /// <summary>
        /// The four audit helpers differ only in message key, and each is labelled with the daily
        /// cleaning procedure name.
        /// </summary>
        private void LogAuditTrailMessageForStart()
        {
            var auditMessage = new RalsatraMessage(CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Start_AuditTrail_msg, Labels.DailyCleaningProcedure_Test_lbl);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(auditMessage);
        }

        private void LogAuditTrailMessageForStop()
        {
            var auditMessage = new RalsatraMessage(CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Stop_AuditTrail_msg, Labels.DailyCleaningProcedure_Test_lbl);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(auditMessage);
        }

        private void LogAuditTrailMessageForFailByUser()
        {
            var auditMessage = new RalsatraMessage(CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_StoppedBySystem_AuditTrail_msg, Labels.DailyCleaningProcedure_Test_lbl);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(auditMessage);
        }

        private void LogAuditTrailMessageForFinish()
        {
            var auditMessage = new RalsatraMessage(CoreApp.CommonDialogs.Resources.Messages.MessageKeys.SystemTest_Finish_AuditTrail_msg, Labels.DailyCleaningProcedure_Test_lbl);
            this.logAuditTrailMessageForSystemTestService.LogSystemTestMessage(auditMessage);
        }

        /// <summary>
        /// Adds a trace-level entry naming the current state on top of the base entry log.
        /// </summary>
        protected override void LogEntry()
        {
            base.LogEntry();

            var msg = new RalsatraMessage(Resources.LogMessages.MessageKeys.Workflow_log, this.CurrentState.ToString());
            this.Logger.Log(RalsatraLogLevel.Info, RalsatraLogCategory.Trace, msg);
        }
    }
}
