/*
 * Runs the transfer carriage post-elution shake and move check on the core engine and reduces its
 * outcome to Passed or Failed. The constructor keeps the Unity container and logger and sets the
 * test name and info text from the Messages and Labels resources. Each call to Execute resolves
 * its own maintenance proxy and calls TransferCarriagePostElutionShakeAndMoveTest. It maps the
 * status and hands the proxy to ProxyCloseConnection in a finally block. Endpoint, communication
 * and timeout errors are logged and produce Failed.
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
    /// The transfer carriage post elution shake and move test.
    /// </summary>
    public class TransferCarriagePostElutionShakeAndMoveTest : TestTO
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
        /// Initializes a new instance of the TransferCarriagePostElutionShakeAndMoveTest class.
        /// </summary>
        public TransferCarriagePostElutionShakeAndMoveTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            this.Test = Messages.Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest;
            this.InfoText = Labels.TestSetup_TransferCarriagePostElutionShakeAndMoveTestInfo_lbl;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        public override TestResult Execute()
        {
            // Preset to Failed so the logging-only catch blocks still return a definite result.
            var testResult = TestResult.Failed;
            // Each run gets its own proxy; since Resolve is outside the try, its exceptions go
            // straight to the caller.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            
            try
            {
                // The whole shake-and-move sequence runs behind this single call, and its status
                // alone decides the result.
                TestResultStatus result = proxy.TransferCarriagePostElutionShakeAndMoveTest();
                // Any status other than Passed, such as a failed one, leaves the result as Failed.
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
                // Ordered ahead of CommunicationException because EndpointNotFoundException
                // inherits from it.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                // Handled separately because TimeoutException is not part of the
                // CommunicationException hierarchy; other exception types propagate after the
                // finally block.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // The finally block runs on every exit from the try, so each non-null proxy
                // reaches CloseConnection with the logger whether or not the call succeeded.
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
