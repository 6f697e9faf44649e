/*
 * Wraps the methods matched by the instrument-configuration policy that CoreEngineBootstrapper
 * adds at the end of Run. Invoke logs the method name and arguments at Debug level, runs the rest
 * of the interception pipeline, and returns a successful result untouched. A failed call is mapped
 * by exception type to a status message, in some cases with a state change and robot moves. Every
 * failure gets at least a report or a log entry, and the exception is then cleared so the caller
 * gets a normal return. No worktable or counters are saved here.
 */
using System;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Service.Resources;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Resources;
using DraviTec.CoreEngine.Infrastructure.Exceptions;

namespace DraviTec.CoreEngine.Service
{
    using System.Globalization;

    public partial class CoreEngineBootstrapper
    {
        /// <summary>
        /// Created in ConfigureInstrumentConfigurationCallPolicy for methods tagged with
        /// LogPoints.InstrumentConfigurationCall, matched case-sensitively.
        /// </summary>
        private class InstrumentConfigurationCallHandler : ICallHandler
        {
            #region Constructor

            public InstrumentConfigurationCallHandler(IUnityContainer container, IMonitoringManager monitoring)
            {
                _monitoring = monitoring;
                _container = container;
            }

            #endregion

            #region ICallHandler Members

            /// <summary>
            /// getNext() supplies the next handler or the target; a failure in the target comes
            /// back in returnValue.Exception, not as a thrown exception, and that is what the
            /// branches below read.
            /// </summary>
            public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
            {
                // Method returned value
                IMethodReturn returnValue;
                // Execute before
                {
                    string parameterValues = GetParameters(input.Inputs);

                    // Log in the service side then in the client side can know which method being called
                    RalsatraMessage message = new RalsatraMessage(
                        TechnicalMessages.MessageKeys.ServiceCallLogging_LogMessage,
                        input.MethodBase.DeclaringType.FullName,
                        input.MethodBase.Name,
                        parameterValues);

                    // Logged before the target runs, so the entry exists even when the call fails.
                    _monitoring.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Service, message);
                }

                // Execute actual method
                returnValue = getNext()(input, getNext);
                // A null result, or one without an exception, is handed back unchanged and skips
                // all reporting.
                if (returnValue == null || returnValue.Exception == null)
                {
                    return returnValue;
                }

                // Only DraviTecException subtypes are mapped to instrument specific messages; any
                // other exception falls through to the database or generic branches.
                var exception = returnValue.Exception as DraviTecException;
                if (exception != null)
                {
                    // Serial communication errors and lost connections both report the
                    // serial-communication warning and then the exception's own status message as
                    // a continuation message; neither changes the instrument state here.
                    if (exception is SerialCommunicationException)
                    {
                        _monitoring.Log(CoreEngineLogCategory.Service, exception, true);

#pragma warning disable 612, 618
                        _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_SerialCommunicationError.Id), CoreEngineLogCategory.Service);
                        _monitoring.ReportContinuationMessage(exception.GetStatusMessage(), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                    }
                    else if (exception is ConnectionLostException)
                    {
                        _monitoring.Log(CoreEngineLogCategory.Service, exception, true);

#pragma warning disable 612, 618
                        _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_SerialCommunicationError.Id), CoreEngineLogCategory.Service);
                        _monitoring.ReportContinuationMessage(exception.GetStatusMessage(), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                    }
                    else if (exception is ContinuationMessageFailedException)
                    {
                        // Reports the continuation-failed warning, then sets the instrument Idle,
                        // sends the X1 axis home, and moves the robot to its rest position.
                        _monitoring.Log(CoreEngineLogCategory.Service, exception, true);

#pragma warning disable 612, 618
                        _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_ContinuationMessageFailed.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618

                        _monitoring.SetAndReportInstrumentState(InstrumentState.Idle);
                        RobotState.RobotControlManager.MoveToAxisHome(Axis.X1);
                        RobotState.RobotControlManager.MoveToRestPosition(false);
                    }
                    else if (exception is HeartbeatFailsException)
                    {
#pragma warning disable 612, 618
                        // Same state change and moves as above, with the heartbeat warning; the
                        // exception itself is not logged.
                        _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_HeartbeatFails.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618

                        _monitoring.SetAndReportInstrumentState(InstrumentState.Idle);
                        RobotState.RobotControlManager.MoveToAxisHome(Axis.X1);
                        RobotState.RobotControlManager.MoveToRestPosition(false);
                    }
                    else if (exception is InstrumentErrorException)
                    {
                        // The exception's own status message is reported as a non-continuation
                        // message; it is neither logged nor followed by a generic warning.
                        _monitoring.ReportNonContinuationMessage(exception.GetStatusMessage(), CoreEngineLogCategory.Service);
                    }
                    else
                    {
                        // Any other DraviTecException subtype is logged and reported with the
                        // generic CoreEngine_Exception warning.
                        _monitoring.Log(CoreEngineLogCategory.Service, exception);
#pragma warning disable 612, 618
                        _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_Exception.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                    }
                }
                else if (returnValue.Exception is Ralsatra.ApplicationFramework.Foundation.Exceptions.PersistenceException || returnValue.Exception is System.Data.SqlServerCe.SqlCeException)
                {
                    // PersistenceException and SqlCeException both lead to a
                    // SeriousHardwareWarning with the database-not-found key.
                    _monitoring.Log(CoreEngineLogCategory.Service, returnValue.Exception);
#pragma warning disable 612, 618
                    _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.SeriousHardwareWarning, false, Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Database_NotFound.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                }
                else
                {
                    // Every remaining exception is logged and reported with the same generic
                    // warning as an unlisted DraviTecException.
                    _monitoring.Log(CoreEngineLogCategory.Service, returnValue.Exception);
#pragma warning disable 612, 618
                    _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_Exception.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                }

                // In any situations, exception should be swallowed here.
                // The specific exception can be handled in client side.
                returnValue.Exception = null;
                // Reached only for failed calls, after the exception was cleared, so client code
                // learns of the failure from the reported status messages.
                return returnValue;
            }

            #endregion

            #region Private Members

            /// <summary>
            /// Injected monitoring manager used for every log entry, status message and state
            /// change in this handler.
            /// </summary>
            private readonly IMonitoringManager _monitoring;

            private readonly IUnityContainer _container;

            #endregion

            #region Implements IHandler

            /// <summary>
            /// Applies the TechnicalMessages parameter format once per parameter with its name and
            /// value and concatenates the results; no parameters give an empty string. For (id = 5,
            /// name = "A") the format is applied to ("id", 5), then to ("name", "A").
            /// </summary>
            private static string GetParameters(IParameterCollection parameterCollection)
            {
                string parametersValue = string.Empty;
                for (int i = 0; i < parameterCollection.Count; i++)
                {
                    parametersValue += StringFormatter.Format(
                        CultureInfo.InvariantCulture,
                        TechnicalMessages.ServiceCallLogging_Parameters,
                        parameterCollection.ParameterName(i),
                        parameterCollection[i]);
                }

                return parametersValue;
            }
            /// <summary>
            /// Unity sorts handlers within a policy by Order; it is never set here, so it stays 0.
            /// </summary>
            public int Order { get; set; }

            #endregion
        }
    }
}
