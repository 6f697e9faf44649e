/*
 * Runs the open circuit troubleshooting check on the core engine through a maintenance proxy and
 * reduces the outcome to Passed or Failed. The constructor sets the test name and info text from
 * resources and keeps the container and logger. Each Execute call resolves a new
 * ICoreEngineMaintenanceProxy, calls OpenCircuitTest on it, maps the returned status and hands the
 * proxy to ProxyCloseConnection in a finally block. Endpoint, communication and timeout errors are
 * logged and end as Failed instead of reaching the caller.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses
{
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using TestResult = DraviTec.CoreApp.CommonDialogs.TransferObject.TestResult;

    /// <summary>
    /// Open Circuit troubleshooting test.
    /// </summary>
    public class OpenCircuitTest : TestTO
    {
        #region Private Fields

        /// <summary>
        /// The container.
        /// </summary>
        private readonly IUnityContainer container;

        /// <summary>
        /// The error logger.
        /// </summary>
        private IRalsatraLoggerFacade logger;
        #endregion
        #region Ctors and Dtor

        /// <summary>
        /// Initializes a new instance of the OpenCircuitTest class.
        /// </summary>
        public OpenCircuitTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.Test = Messages.Enum_TestName_OpenCircuitTest;
            this.InfoText = Labels.TestSetup_OpenCircuitTestInfo_lbl;
            this.container = container;
            this.logger = logger;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "rs:needed")]
        public override TestResult Execute()
        {
            // Defaults to Failed, so every logged exception path returns Failed without assigning
            // it again.
            var testResult = TestResult.Failed;
            // Resolved before the try, so if Resolve throws, the exception reaches the caller and
            // the finally block never runs.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                TestResultStatus result = proxy.OpenCircuitTest();
                // Only Passed becomes Passed; any other status the engine returns is reported as
                // Failed.
                if (result == TestResultStatus.Passed)
                {
                    testResult = TestResult.Passed;
                }
                else
                {
                    testResult = TestResult.Failed;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so it has to be
                // caught first; in the other order the compiler rejects this catch as unreachable.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // Runs on success, after each caught exception and while any other exception
                // leaves Execute, so every non-null proxy resolved here reaches CloseConnection
                // together with the logger.
                if (proxy != null)
                {
                    ProxyCloseConnection.CloseConnection(proxy, logger);
                    proxy = null;
                }
            }

            return testResult;
        }

        #endregion
    }
}
