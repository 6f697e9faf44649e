/*
 * Runs the transfer carriage move troubleshooting check on the core engine and reports it as
 * Passed or Failed. The constructor stores the container and logger and takes the test name and
 * info text from resources. Execute resolves a new maintenance proxy each time, calls
 * TransferCarriageMoveTest on it, and maps the returned status. It then closes the proxy in a
 * finally block, logging endpoint, communication and timeout errors and returning Failed for them.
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
    using System.ServiceModel;
    using TestResult = DraviTec.CoreApp.CommonDialogs.TransferObject.TestResult;

    /// <summary>
    /// The transfer carriage move test.
    /// </summary>
    public class TransferCarriageMoveTest : TestTO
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
        /// Initializes a new instance of the TransferCarriageMoveTest class.
        /// </summary>
        public TransferCarriageMoveTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            this.Test = Messages.Enum_TestName_TransferCarriageMoveTest;
            this.InfoText = Labels.TestSetup_TransferCarriageMoveTestInfo_lbl;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        public override TestResult Execute()
        {
            // Failed unless the engine explicitly reports Passed; the exception handlers rely on
            // this default.
            var testResult = TestResult.Failed;
            // A throw from Resolve is not caught here and reaches the caller before the try
            // begins.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                TestResultStatus result = proxy.TransferCarriageMoveTest();
                // For example, if the engine reports a non-Passed status, the else branch sets
                // Failed; only a Passed status reaches the first branch.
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
                // Caught before CommunicationException, its base class, so this more specific
                // handler is the one that runs.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                // Needed in addition to the CommunicationException handler, because
                // TimeoutException sits outside that hierarchy.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // Executes after success, after each handled error and during any unhandled one,
                // passing every non-null proxy and the logger to CloseConnection.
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
