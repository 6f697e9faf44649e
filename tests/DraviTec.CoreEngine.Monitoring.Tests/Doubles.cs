/*
 * Test doubles for the monitoring manager. RecordingLogger keeps each log call as a tuple of
 * level, category and message or exception. RecordingCallback plays a subscribed client, recording
 * status messages and instrument reports and throwing when set broken. CallingClient hands out
 * whichever callback is set as Current, standing in for the channel of the client being served.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreEngine.Monitoring.Tests
{
    /// <summary>
    /// Logger facade that keeps what it is given.
    /// </summary>
    internal class RecordingLogger : IRalsatraLoggerFacade
    {
        /// <summary>
        /// Entries are kept in call order, so tests can index them by position.
        /// </summary>
        public readonly List<Tuple<RalsatraLogLevel, RalsatraLogCategory, object>> Entries = new List<Tuple<RalsatraLogLevel, RalsatraLogCategory, object>>();

        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
        {
            Entries.Add(Tuple.Create(level, category, (object)messageWrapper));
        }

        /// <summary>
        /// Both exception overloads record the exception at Error level; ignoreException is not
        /// looked at.
        /// </summary>
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException)
        {
            Entries.Add(Tuple.Create(RalsatraLogLevel.Error, category, (object)ex));
        }

        public void Log(RalsatraLogCategory category, Exception ex)
        {
            Entries.Add(Tuple.Create(RalsatraLogLevel.Error, category, (object)ex));
        }

        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category)
        {
            // Every level and category counts as enabled, so a caller that checks first still
            // logs.
            return true;
        }

        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations)
        {
        }

        public void UnregisterLogSink(ILogSink sink)
        {
        }
    }

    /// <summary>
    /// A client's callback channel: keeps the messages it gets and answers continuation messages
    /// with the answer given; a broken one throws as a faulted WCF channel does.
    /// </summary>
    internal class RecordingCallback : IMonitoringCallback
    {
        public readonly List<StatusMessage> Messages = new List<StatusMessage>();

        public readonly List<Instrument> InstrumentReports = new List<Instrument>();

        /// <summary>
        /// Null unless set, so a continuation message sent to this callback is answered with null.
        /// </summary>
        public StatusMessage Answer { get; set; }

        public bool IsBroken { get; set; }

        public StatusMessage ReportContinuationMessage(StatusMessage statusMessage)
        {
            Receive(statusMessage);
            // A broken callback throws in Receive and so never returns its Answer.
            return Answer;
        }

        public void ReportNonContinuationMessage(StatusMessage statusMessage)
        {
            Receive(statusMessage);
        }

        /// <summary>
        /// The dialog comes back unchanged.
        /// </summary>
        public CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO)
        {
            return cloggingWellDialogTO;
        }

        public void ReportTaskProgressStatus(List<Task> taskList)
        {
        }

        public void ReportRunScriptExecutionLine(int lineNumber)
        {
        }

        public void ReportInstrumentState(Instrument instrument)
        {
            InstrumentReports.Add(instrument);
        }

        public void ReportLidState(LidState lidState)
        {
        }

        public void ReportTestCompletedStatus(TestResult testResult)
        {
        }

        public void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition)
        {
        }

        /// <summary>
        /// IsBroken is checked before recording, so a broken callback keeps no message it was sent.
        /// </summary>
        private void Receive(StatusMessage statusMessage)
        {
            if (IsBroken)
            {
                // This is the exception a faulted WCF channel throws, so the manager meets the
                // same failure as with a dropped client.
                throw new CommunicationObjectFaultedException();
            }

            Messages.Add(statusMessage);
        }
    }

    /// <summary>
    /// Stands for the WCF operation context: the client whose call is being served.
    /// </summary>
    internal class CallingClient : IOperationContextService
    {
        /// <summary>
        /// Set before each call to choose the client the manager sees as the caller.
        /// </summary>
        public IMonitoringCallback Current { get; set; }

        public IMonitoringCallback GetCallbackChannel()
        {
            return Current;
        }
    }
}
