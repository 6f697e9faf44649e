/*
 * Runs the open circuit check with the instrument completely loaded through a core engine
 * maintenance proxy and reports Passed or Failed. The constructor stores the container and logger,
 * then sets the test name and info text from the Messages and Labels resources. Execute resolves a
 * new proxy for each run and calls OpenCircuitCompletelyLoadedTest on it. It closes the proxy in a
 * finally block, and it logs endpoint, communication and timeout failures and turns them into a
 * Failed result.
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
    /// Open Circuit Completely Loaded troubleshooting test.
    /// </summary>
    public class OpenCircuitTestCompletelyLoaded : TestTO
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
        /// Initializes a new instance of the OpenCircuitTestCompletelyLoaded class.
        /// </summary>
        public OpenCircuitTestCompletelyLoaded(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            this.Test = Messages.Enum_TestName_OpenCircuitTestCompletelyLoaded;
            this.InfoText = Labels.TestSetup_OpenCircuitTestCompletelyLoadedInfo_lbl;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        public override TestResult Execute()
        {
            // Failed is the fallback: the three catch blocks only log, so after any of them this
            // value is what Execute returns.
            var testResult = TestResult.Failed;

            // A fresh proxy per run; because Resolve sits outside the try, a resolution failure
            // propagates and skips the finally block.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            
            try
            {
                TestResultStatus result = proxy.OpenCircuitCompletelyLoadedTest();
                // Passed maps to Passed; every other TestResultStatus value is reported as Failed.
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
                // Listed before CommunicationException because it is a subclass of it; otherwise
                // the broader catch would take it.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                // TimeoutException is not a CommunicationException, so it needs its own catch;
                // exceptions of any other type still propagate after the finally block.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // If the container had returned null, the call above would have thrown, and this
                // check keeps CloseConnection from receiving null.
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
