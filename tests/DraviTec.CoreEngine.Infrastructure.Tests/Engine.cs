/*
 * Builds what engine code expects to find when it runs, then records what that code logs. Start
 * makes the test output folder the working directory and creates a Unity container. It registers a
 * RecordingMonitoringManager that carries an Instrument of the requested type and state. It makes
 * the container the process-wide ServiceLocator and runs the infrastructure module's Initialize.
 * The returned manager collects the entries passed to one Log overload, and the other
 * IMonitoringManager members do nothing or hand their input back. Start replaces process-wide
 * state, which is why test parallelization is turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.Infrastructure.Tests
{
    /// <summary>
    /// Sets up what the engine has when its parts run: a container behind the service locator, the
    /// infrastructure module's registrations and a monitoring manager for the instrument.
    /// </summary>
    internal static class Engine
    {
        public static RecordingMonitoringManager Start(InstrumentType instrumentType, InstrumentState instrumentState = InstrumentState.Ready)
        {
            // Relative file names resolve against this folder. RobotConstantsTests reads and
            // writes its XML files by bare name.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            IUnityContainer container = new UnityContainer();
            var monitoring = new RecordingMonitoringManager();
            monitoring.Instrument = new Instrument { InstrumentType = instrumentType, InstrumentState = instrumentState };
            // The manager is registered, and the locator set, before the module initializes.
            // Anything resolved while the module initializes therefore finds this manager and this
            // container.
            container.RegisterInstance<IMonitoringManager>(monitoring);
            // Global state: each Start replaces the locator of the previous one, so a test sees
            // only the container of its own last Start.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            new CoreEngineInfrastructureModule(container).Initialize();
            return monitoring;
        }
    }

    /// <summary>
    /// Monitoring manager of the tests: keeps the log entries.
    /// </summary>
    internal class RecordingMonitoringManager : IMonitoringManager
    {
        /// <summary>
        /// Holds entries in call order. Only the Log overload that takes a RalsatraMessage adds to
        /// it, while the exception and RalsatraMessageBase overloads add nothing. Each Start
        /// creates a new manager, so entries never carry over between tests.
        /// </summary>
        public List<Tuple<RalsatraLogLevel, CoreEngineLogCategory, RalsatraMessage>> Logged = new List<Tuple<RalsatraLogLevel, CoreEngineLogCategory, RalsatraMessage>>();

        public Instrument Instrument { get; set; }

        public void Log(RalsatraLogLevel logLevel, CoreEngineLogCategory logCategory, RalsatraMessage message)
        {
            Logged.Add(Tuple.Create(logLevel, logCategory, message));
        }

        public void Subscribe(MessageClass messageClass) { }
        public void Subscribe(StatusMessage statusMessage) { }
        public void SubscribeForUserInterventionAndHeartbeat() { }
        public void UnsubscribeForUserInterventionAndHeartbeat() { }
        public void Unsubscribe(MessageClass messageClass) { }
        public void Unsubscribe(StatusMessage statusMessage) { }
        /// <summary>
        /// Hands the message back unchanged, as if the user had not altered it.
        /// </summary>
        public StatusMessage ReportContinuationMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory) { return statusMessage; }
        public void ReportNonContinuationMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory) { }
        public void ReportTaskProgressStatus(List<Task> taskList) { }
        public void ReportRunScriptExecutionLine(int lineNumber) { }
        /// <summary>
        /// The only member here that changes state. It needs Instrument to be set, which Start
        /// does, or it throws a NullReferenceException.
        /// </summary>
        public void SetAndReportInstrumentState(InstrumentState instrumentState) { Instrument.InstrumentState = instrumentState; }
        public void ReportInstrumentState() { }
        public void ReportLiquidState(LiquidInformation liquidInfo) { }
        public void ReportLidState(LidState lidException) { }
        public void Log(CoreEngineLogCategory logCategory, Exception ex) { }
        public void Log(CoreEngineLogCategory logCategory, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogLevel level, CoreEngineLogCategory logCategory, RalsatraMessageBase messageWrapper) { }
        public void LogCurrentTaskStatus(Task currentTask) { }
        public void LogCurrentTaskStarted(Task currentTask) { }
        /// <summary>
        /// Returns the dialog data unchanged.
        /// </summary>
        public CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO, CoreEngineLogCategory coreEngineLogCategory) { return cloggingWellDialogTO; }
        public void ReportTestCompletedStatus(TestResult testResult) { }
        public void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition) { }
    }
}
