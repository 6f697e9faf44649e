/*
 * Declares the contract for reporting run and instrument status and writing categorized log
 * entries, and exposes a settable Instrument property. Subscriptions are switched on and off in
 * matching pairs: by whole MessageClass, by a single StatusMessage, or for user intervention
 * together with heartbeat. Most report methods return nothing. ReportContinuationMessage and
 * ReportShowCloggingWellDialog are the two that hand a value back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    public interface IMonitoringManager
    {
        Instrument Instrument { get; set; }

        /// <summary>
        /// Each Subscribe overload has an Unsubscribe counterpart that takes the same argument
        /// type, so a subscription made with one type is removed with the same type.
        /// </summary>
        void Subscribe(MessageClass messageClass);

        void Subscribe(StatusMessage statusMessage);

        void SubscribeForUserInterventionAndHeartbeat();

        void UnsubscribeForUserInterventionAndHeartbeat();

        void Unsubscribe(MessageClass messageClass);

        void Unsubscribe(StatusMessage statusMessage);

        /// <summary>
        /// Returns a StatusMessage, unlike ReportNonContinuationMessage, which takes the same two
        /// arguments and returns nothing.
        /// </summary>
        StatusMessage ReportContinuationMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory);

        void ReportNonContinuationMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory);

        void ReportTaskProgressStatus(List<Task> taskList);

        void ReportRunScriptExecutionLine(int lineNumber);

        /// <summary>
        /// Combines setting and reporting in one call. ReportInstrumentState takes no argument, so
        /// it has no way to change the state.
        /// </summary>
        void SetAndReportInstrumentState(InstrumentState instrumentState);

        void ReportInstrumentState();

        void ReportLiquidState(LiquidInformation liquidInfo);

        void ReportLidState(LidState lidException);

        /// <summary>
        /// The four Log overloads take either a message, message wrapper or exception. Only the
        /// exception forms omit a log level, and one of them adds an ignoreException flag.
        /// </summary>
        void Log(RalsatraLogLevel logLevel, CoreEngineLogCategory logCategory, RalsatraMessage message);

        void Log(CoreEngineLogCategory logCategory, Exception ex);

        void Log(CoreEngineLogCategory logCategory, Exception ex, bool ignoreException);

        void Log(RalsatraLogLevel level, CoreEngineLogCategory logCategory, RalsatraMessageBase messageWrapper);

        void LogCurrentTaskStatus(Task currentTask);

        void LogCurrentTaskStarted(Task currentTask);

        /// <summary>
        /// Takes and returns a CloggingWellDialogTO, so the caller receives an object of the same
        /// transfer type it passed in.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Technical need.")]
        CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO, CoreEngineLogCategory coreEngineLogCategory);

        void ReportTestCompletedStatus(TestResult testResult);

        void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition);
    }
}
