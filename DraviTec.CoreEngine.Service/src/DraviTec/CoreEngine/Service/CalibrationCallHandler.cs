/*
 * Wraps the methods matched by the calibration policy that CoreEngineBootstrapper adds near the
 * end of Run, and turns their failures into instrument status messages instead of exceptions.
 * Invoke logs the method and its arguments at Debug level and passes control down the interception
 * pipeline. When the returned IMethodReturn carries an exception, Invoke logs and reports it by
 * type, in some cases also setting the instrument state and sending the robot home. A finally
 * block then preserves the current run worktable and the axis counters. If that reporting raised
 * nothing new, the exception is cleared and the caller gets a normal return.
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
    /// The calibration call handler.
    /// </summary>
    private class CalibrationCallHandler : ICallHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationCallHandler"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="monitoring">
        /// The monitoring.
        /// </param>
        public CalibrationCallHandler(IUnityContainer container, IMonitoringManager monitoring)
            {
                // The container is kept rather than the services it yields, so the inventory and
                // worktable serialization services are resolved only when a call fails, from
                // whatever is registered at that moment.
                _monitoring = monitoring;
            _container = container;
            }

            #region ICallHandler Members

            /// <summary>
            /// getNext() yields the next handler or the target itself, and a failure inside the
            /// target comes back in returnValue.Exception rather than being thrown here, which is
            /// what lets the branches below inspect and clear it.
            /// </summary>
            public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
            {
                IMethodReturn returnValue = null;

                // Execute before
                string parameterValues = GetParameters(input.Inputs);

                // Log in the service side then in the client side can know which method being called
                RalsatraMessage message = new RalsatraMessage(TechnicalMessages.MessageKeys.ServiceCallLogging_LogMessage, input.MethodBase.DeclaringType.FullName, input.MethodBase.Name, parameterValues);
                // Logged before the target runs, with the declaring type's full name, the method
                // name and the GetParameters text, so the entry exists even when the call fails.
                _monitoring.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Service, message);

                // Execute actual method
                returnValue = getNext()(input, getNext);
                if (returnValue != null && returnValue.Exception != null)
                {
                    // The finally block runs the preservation even if logging, reporting or a
                    // robot move throws; such a new exception then leaves Invoke after the finally
                    // block, and the clearing at the end is not reached.
                    try
                    {
                        // The as-cast yields null for anything that is not a DraviTecException,
                        // sending it to the database or generic branch. A DraviTecException of a
                        // type named in none of the branches below is neither logged nor reported,
                        // though the finally block still runs.
                        DraviTecException exception = returnValue.Exception as DraviTecException;
                        if (exception != null)
                        {
                            // The two serial communication cases and ConnectionLostException first
                            // report the fixed calibration-failed warning and then the exception's
                            // own status message as a continuation message.
                            if (exception is SerialCommunicationException)
                            {
                                _monitoring.Log(CoreEngineLogCategory.Service, exception, true);
#pragma warning disable 612, 618
                                _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_CalibrationFailed.Id), CoreEngineLogCategory.Service);
                                _monitoring.ReportContinuationMessage(exception.GetStatusMessage(), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                            }
                            else if (exception is SerialCommunicationWithPossibleConnectionLostException)
                            {
                                _monitoring.Log(CoreEngineLogCategory.Service, exception, true);
#pragma warning disable 612, 618
                                _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_CalibrationFailed.Id), CoreEngineLogCategory.Service);
                                _monitoring.ReportContinuationMessage(exception.GetStatusMessage(), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                            }
                            else if (exception is ContinuationMessageFailedException)
                            {
                                // No continuation message here: the instrument is reported Idle,
                                // then the X1 axis moves home and the robot moves to its rest
                                // position, in that order.
                                _monitoring.Log(CoreEngineLogCategory.Service, exception, true);
#pragma warning disable 612, 618
                                _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_CalibrationFailed.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                                _monitoring.SetAndReportInstrumentState(InstrumentState.Idle);
                                RobotState.RobotControlManager.MoveToAxisHome(Axis.X1);
                                RobotState.RobotControlManager.MoveToRestPosition(false);
                            }
                            else if (exception is HeartbeatFailsException)
                            {
#pragma warning disable 612, 618
                                // Same state change and robot moves as above, but the exception is
                                // not passed to Log, so it shows only as the reported warning.
                                _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_CalibrationFailed.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                                _monitoring.SetAndReportInstrumentState(InstrumentState.Idle);
                                RobotState.RobotControlManager.MoveToAxisHome(Axis.X1);
                                RobotState.RobotControlManager.MoveToRestPosition(false);
                            }
                            else if (exception is ConnectionLostException)
                            {
                                _monitoring.Log(CoreEngineLogCategory.Service, exception, true);
#pragma warning disable 612, 618
                                _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.ApplicationWarning, false, ErrorMessages.MessageKeys.CoreEngine_CalibrationFailed.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                                // A lost connection puts the instrument into Error and triggers no
                                // robot moves; the state is reported before the exception's own
                                // status message.
                                _monitoring.SetAndReportInstrumentState(InstrumentState.Error);
                                _monitoring.ReportContinuationMessage(exception.GetStatusMessage(), CoreEngineLogCategory.Service);
                            }
                        }
                        else if (returnValue.Exception is Ralsatra.ApplicationFramework.Foundation.Exceptions.PersistenceException || returnValue.Exception is System.Data.SqlServerCe.SqlCeException)
                        {
                            // PersistenceException and SqlCeException are treated alike: logged
                            // without the extra flag and reported as a SeriousHardwareWarning with
                            // the database-not-found key, whatever the actual database error was.
                            _monitoring.Log(CoreEngineLogCategory.Service, returnValue.Exception);
#pragma warning disable 612, 618
                            _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.SeriousHardwareWarning, false, Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Database_NotFound.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                }
                        else
                        {
                            // Any other exception is only logged; the client gets no status
                            // message for it.
                            _monitoring.Log(CoreEngineLogCategory.Service, returnValue.Exception);
                        }
                    }
                    finally
                    {
                        // Serialize current worktable
                        Common.ObjectModel.Worktable.WorktableSetup currentWorktable = _container.Resolve<IInventoryManagement>().Inventory.RunWorktableSetup;
                        // RunWorktableSetup is null when no run worktable is set up, and then only
                        // the axis counters are saved, for RobotState's current instrument serial
                        // number.
                        if (currentWorktable != null)
                        {
                            _container.Resolve<IWorkTableSerializationService>().PreserveWorktable(currentWorktable);
                        }

                        // Preserve all axis counters
                        RobotState.InventoryManager.SaveAllAxisCountersToDB(RobotState.InstrumentSerialNumber);
                    }
                }

                // In any situations, exception should be swallowed here.
                // The specific exception can be handled in client side.
                returnValue.Exception = null;
                // The exception is gone from the result, so client code learns of the failure only
                // through the reported status messages.
                return returnValue;
            }

            #endregion

            #region Private Members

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
