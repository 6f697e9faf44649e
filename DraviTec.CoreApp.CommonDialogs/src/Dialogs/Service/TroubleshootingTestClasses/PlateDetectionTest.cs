/*
 * Runs the plate detection troubleshooting check on the core engine and reduces the outcome to
 * Passed or Failed. The constructor sets the test name and info text from resources and keeps the
 * Unity container and logger for later runs. Each Execute call resolves its own maintenance proxy,
 * calls PlateDetectionTest, maps the status and releases the proxy through ProxyCloseConnection in
 * a finally block. Connection problems and timeouts are written to the logger and reported as
 * Failed.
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
    /// Plate Detection Troubleshooting Test.
    /// </summary>
    public class PlateDetectionTest : TestTO
    {
        #region Private Fields

        /// <summary>
        /// The container
        /// </summary>
        private readonly IUnityContainer container;

        /// <summary>
        /// The error logger.
        /// </summary>
        private IRalsatraLoggerFacade logger;
        #endregion
        #region Ctors and Dtor

        /// <summary>
        /// Initializes a new instance of the PlateDetectionTest class.
        /// </summary>
        public PlateDetectionTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.Test = Messages.Enum_TestName_PlateDetectionTest;
            this.InfoText = Labels.TestSetup_PlateDetectionTestInfo_lbl;
            this.container = container;
            this.logger = logger;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        public override TestResult Execute()
        {
            // Starts as Failed, so a caught exception needs no assignment to produce a Failed
            // result.
            var testResult = TestResult.Failed;
            // Resolution happens outside the try; a throw here leaves Execute before any proxy
            // exists to close.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            
            try
            {
                // The engine's TestResultStatus is the only input to the result; the call runs
                // synchronously within Execute.
                TestResultStatus result = proxy.PlateDetectionTest();
                // A comparison against Passed alone, so any status that is not Passed yields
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
                // The more specific endpoint error is caught ahead of its base class
                // CommunicationException.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                // Timeouts are caught separately because TimeoutException does not derive from
                // CommunicationException.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // Reached on every exit from the try, including uncaught exceptions, so each
                // non-null proxy is passed with the logger to CloseConnection.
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
