/*
 * Wraps the methods tagged with LogPoints.ServiceCall, the first policy Run installs. Invoke logs
 * the method and its arguments at Debug level and runs the rest of the pipeline. For a database
 * failure it logs the exception and reports a serious hardware warning. Unlike the calibration and
 * instrument-configuration handlers, it leaves the exception on the result, so the exception still
 * reaches the caller.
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
        private class ServiceCallHandler : ICallHandler
        {
            #region Constructor

            /// <summary>
            /// Only the monitoring manager is needed, because this handler resolves nothing from
            /// the container.
            /// </summary>
            public ServiceCallHandler(IMonitoringManager logger)
            {
                _monitoring = logger;
            }
            #endregion

            #region ICallHandler Members

            [System.Diagnostics.CodeAnalysis.SuppressMessage(
                "Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes",
                Justification = "Needed.")]
            public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
            {
                // Method return value.
                IMethodReturn returnValue = null;

                // Execute before
                {
                string parameterValues = GetParameters(input.Inputs);

                // Log in the service side then in the client side can know which method being called
                    RalsatraMessage message = new RalsatraMessage(TechnicalMessages.MessageKeys.ServiceCallLogging_LogMessage, input.MethodBase.DeclaringType.FullName, input.MethodBase.Name, parameterValues);
                    _monitoring.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Service, message);
                }

                // getNext() runs the next handler or the target; a failure in the target arrives
                // in returnValue.Exception.
                returnValue = getNext()(input, getNext);
                if (returnValue != null && returnValue.Exception != null)
                {
                    // Only PersistenceException and SqlCeException are handled; any other
                    // exception is neither logged nor reported here.
                    if (returnValue.Exception is PersistenceException || returnValue.Exception is System.Data.SqlServerCe.SqlCeException)
                    {
                        _monitoring.Log(CoreEngineLogCategory.Service, returnValue.Exception);
#pragma warning disable 612, 618
                        _monitoring.ReportNonContinuationMessage(new Common.ObjectModel.DataModel.Monitoring.StatusMessage(MessageClass.SeriousHardwareWarning, false, Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_Database_NotFound.Id), CoreEngineLogCategory.Service);
#pragma warning restore 612, 618
                    }
                }

                // The result, with any exception still on it, goes back unchanged.
                return returnValue;
            }

            #endregion

            #region Private Members

            private readonly IMonitoringManager _monitoring;

            #endregion

            #region Implements IHandler

            /// <summary>
            /// Concatenates the TechnicalMessages parameter format applied to each parameter's name
            /// and value, in parameter order; an empty collection gives an empty string.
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
            /// Never set here, so it stays 0 in the policy's handler ordering.
            /// </summary>
            public int Order { get; set; }

            #endregion
        }
    }
}
