using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using Microsoft.Practices.Composite.Events;

namespace DraviTec.CoreApp.Infrastructure.CoreEngineProxy
{
    /// <summary>
    /// Receives what the engine reports to the application over the monitoring channel and
    /// publishes it on the application's event aggregator. A continuation message or clogged
    /// wells hold the engine until a subscriber has taken the operator's answer.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class CoreEngineCallback : IMonitoringCallback
    {
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Initializes a new instance with the event aggregator of the service locator.
        /// </summary>
        public CoreEngineCallback()
            : this(ServiceLocator.Current.GetInstance<IEventAggregator>())
        {
        }

        /// <summary>
        /// Initializes a new instance that publishes on <paramref name="eventAggregator"/>.
        /// </summary>
        public CoreEngineCallback(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        public StatusMessage ReportContinuationMessage(StatusMessage statusMessage)
        {
            CoreEngineSynchronousMessageEventArguments args = new CoreEngineSynchronousMessageEventArguments(statusMessage);
            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Publish(args);

            // Only a user intervention message is answered; the subscriber sets the blocker once
            // the operator's option is in the message.
            if (statusMessage.IsUserInterventionMessage)
            {
                args.Blocker.WaitOne();
            }

            return args.Message;
        }

        public void ReportNonContinuationMessage(StatusMessage statusMessage)
        {
            this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Publish(new CoreEngineAsynchronousMessageEventArguments(statusMessage));

            // The engine's safe shutdown ends with this message; the application's close waits for it.
            if (statusMessage.Message.MessageId == DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_ShutdownComplete.Id)
            {
                this.eventAggregator.GetEvent<ApplicationCloseEvent>().Publish(new ApplicationCloseEventArgs { Message = statusMessage });
            }
        }

        public CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO)
        {
            ShowCloggingWellDialogCallbackEventArgs args = new ShowCloggingWellDialogCallbackEventArgs
            {
                CloggingWellDialogTO = cloggingWellDialogTO,
                Blocker = new System.Threading.ManualResetEvent(false)
            };
            this.eventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Publish(args);
            args.Blocker.WaitOne();
            return args.CloggingWellDialogTO;
        }

        public void ReportTaskProgressStatus(List<Task> taskList)
        {
            Task startedTask = taskList.FirstOrDefault(task => task.TaskStatus == TaskStatus.Started) ?? taskList.FirstOrDefault();
            this.eventAggregator.GetEvent<ProgressBarEvent>().Publish(new ProgressBarEventArguments
            {
                Tasks = taskList,
                TaskId = startedTask != null ? startedTask.TaskId : 0
            });
        }

        public void ReportRunScriptExecutionLine(int lineNumber)
        {
            // The application shows no run script, so it has no subscriber for the executed line.
        }

        public void ReportInstrumentState(Instrument instrument)
        {
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Publish(new InstrumentStatusEventArgs(instrument.InstrumentState));
        }

        public void ReportLidState(LidState lidState)
        {
            this.eventAggregator.GetEvent<LidStateChangedEvent>().Publish(new LidStateChangedEventArgs { LidException = lidState });
        }

        public void ReportTestCompletedStatus(TestResult testResult)
        {
            this.eventAggregator.GetEvent<SystemCheckTestResultEvent>().Publish(new SystemCheckTestResultEventArgs { TestResult = testResult });
        }

        public void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition)
        {
            this.eventAggregator.GetEvent<TroubleshootingTestEvent>().Publish(new TroubleshootingTestEventArgs
            {
                CurrentPressure = currentPressure,
                TargetPressure = targetPressure,
                PumpEffort = pumpPowerPercent,
                PumpState = pumpState,
                CurrentPinchValvePosition = currentPinchValvePosition,
                CurrentCarriagePosition = currentCarriagePosition
            });
        }
    }
}
