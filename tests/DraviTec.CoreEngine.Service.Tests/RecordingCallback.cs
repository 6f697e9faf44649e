/*
 * Records, by operation name, each callback the engine makes to the monitoring client, and keeps a
 * few payloads: status messages, instrument states, the last test result and the last pressure.
 * WCF may call it concurrently on its own threads without a synchronization context, so the lists
 * are guarded by locks. The calls list and InstrumentStates share the lock on calls, while
 * Messages is locked on itself. Tests poll a snapshot of Calls through WaitFor, and Clear resets
 * everything.
 */
namespace DraviTec.CoreEngine.Service.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

    /// <summary>
    /// The application's side of the monitoring: records what the engine calls back.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class RecordingCallback : IMonitoringCallback
    {
        /// <summary>
        /// Serves as the lock for itself and for InstrumentStates.
        /// </summary>
        private readonly List<string> calls = new List<string>();

        /// <summary>
        /// Written under the lock on calls, not under a lock on this list.
        /// </summary>
        public readonly List<InstrumentState> InstrumentStates = new List<InstrumentState>();

        /// <summary>
        /// Guarded by a lock on this list itself, which readers such as Iterations and UserMessages
        /// also take.
        /// </summary>
        public readonly List<StatusMessage> Messages = new List<StatusMessage>();

        /// <summary>
        /// Only the latest value is kept, and it is set without a lock.
        /// </summary>
        public TestResult TestResult { get; private set; }

        public double Pressure { get; private set; }

        public List<string> Calls
        {
            // Returns a copy made under the lock, so callers can enumerate it while callbacks keep
            // adding.
            get { lock (this.calls) { return this.calls.ToList(); } }
        }

        /// <summary>
        /// Waits until the engine has called back the named operation, at most the given time.
        /// </summary>
        public bool WaitFor(string operation, int milliseconds)
        {
            // Waiting is counted in 50 ms sleeps rather than by a clock. For example, 5000 gives
            // at most 100 checks. A value of 0 or less returns false without checking once.
            for (int waited = 0; waited < milliseconds; waited += 50)
            {
                if (this.Calls.Contains(operation))
                {
                    return true;
                }

                Thread.Sleep(50);
            }

            return false;
        }

        public StatusMessage ReportContinuationMessage(StatusMessage statusMessage)
        {
            this.Record("ReportContinuationMessage");
            // Returns the message unchanged, as if the user had answered with it as it was.
            return statusMessage;
        }

        public void ReportNonContinuationMessage(StatusMessage statusMessage)
        {
            lock (this.Messages)
            {
                // The message is stored before its name is recorded, so by the time WaitFor sees
                // the name, the message is already in the list.
                this.Messages.Add(statusMessage);
            }

            this.Record("ReportNonContinuationMessage");
        }

        public CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO)
        {
            this.Record("ReportShowCloggingWellDialog");
            return cloggingWellDialogTO;
        }

        public void ReportTaskProgressStatus(List<Task> taskList)
        {
            this.Record("ReportTaskProgressStatus");
        }

        public void ReportRunScriptExecutionLine(int lineNumber)
        {
            this.Record("ReportRunScriptExecutionLine");
        }

        public void ReportInstrumentState(Instrument instrument)
        {
            lock (this.calls)
            {
                this.InstrumentStates.Add(instrument.InstrumentState);
            }

            this.Record("ReportInstrumentState");
        }

        public void ReportLidState(LidState lidState)
        {
            this.Record("ReportLidState");
        }

        public void ReportTestCompletedStatus(TestResult testResult)
        {
            // Stored before the name is recorded, for the same reason: a test that has waited for
            // the name can read the result straight away.
            this.TestResult = testResult;
            this.Record("ReportTestCompletedStatus");
        }

        public void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition)
        {
            // Of all the reported values, only the current pressure is kept.
            this.Pressure = currentPressure;
            this.Record("ReportTroubleshootingTestsValues");
        }

        /// <summary>
        /// Forgets what the engine has called back so far.
        /// </summary>
        public void Clear()
        {
            lock (this.calls)
            {
                this.calls.Clear();
                this.InstrumentStates.Clear();
            }

            lock (this.Messages)
            {
                this.Messages.Clear();
            }

            // Reset outside both locks.
            this.TestResult = null;
            this.Pressure = 0;
        }

        private void Record(string operation)
        {
            lock (this.calls)
            {
                this.calls.Add(operation);
            }
        }
    }
}
