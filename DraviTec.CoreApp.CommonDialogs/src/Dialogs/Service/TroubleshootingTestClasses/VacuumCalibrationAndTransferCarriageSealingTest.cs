/*
 * Runs the combined vacuum calibration and transfer carriage sealing troubleshooting check on the
 * core engine and reports it as Passed or Failed. The constructor stores the container and logger,
 * then sets the test name and info text from the resource classes. Execute resolves a new
 * ICoreEngineMaintenanceProxy per call and invokes
 * VacuumCalibrationAndTransferCarriageSealingTest. It maps the status and closes the proxy in a
 * finally block. Endpoint, communication and timeout errors are logged and yield Failed rather
 * than propagating.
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
    /// The vacuum calibration and transfer carriage sealing test.
    /// </summary>
    public class VacuumCalibrationAndTransferCarriageSealingTest : TestTO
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
        /// Initializes a new instance of the VacuumCalibrationAndTransferCarriageSealingTest class.
        /// </summary>
        public VacuumCalibrationAndTransferCarriageSealingTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            this.Test = Messages.Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest;
            this.InfoText = Labels.TestSetup_VacuumCalibrationAndTransferCarriageSealingTestInfo_lbl;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        public override TestResult Execute()
        {
            // The default stays Failed for every handled exception, since the catch blocks only
            // log.
            var testResult = TestResult.Failed;
            // Resolved before the try, so a resolution error escapes Execute and skips the closing
            // step.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            
            try
            {
                // Calibration and sealing are checked by one proxy call, so one TestResultStatus
                // covers both.
                TestResultStatus result = proxy.VacuumCalibrationAndTransferCarriageSealingTest();
                // Only an exact Passed maps to Passed; every other status is reported as Failed.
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
                // The subclass handler comes first; placed after the CommunicationException catch,
                // it would be unreachable and fail to compile.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                // TimeoutException does not derive from CommunicationException and so needs this
                // handler; any other exception propagates once the finally block has run.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // Runs on each exit path from the try, so every non-null proxy is given to
                // CloseConnection along with the logger, including when an unhandled exception is
                // leaving Execute.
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
