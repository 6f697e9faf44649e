/*
 * Runs a QIAplate sealing troubleshooting check on the core engine and reports it as Passed or
 * Failed. The constructor keeps the container and logger and sets the test name and info text from
 * the resource classes. Each Execute call resolves a new ICoreEngineMaintenanceProxy and calls
 * QIAplateSealingTest on it, so a plate sealing or plate detection problem surfaces through that
 * one status. The proxy is closed in a finally block, and endpoint, communication and timeout
 * errors are logged and yield Failed.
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
    /// The QIAplate sealing or plate detection test.
    /// </summary>
    public class QIAplateSealingOrPlateDetectionTest : TestTO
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
        /// Initializes a new instance of the QIAplateSealingOrPlateDetectionTest class.
        /// </summary>
        public QIAplateSealingOrPlateDetectionTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            this.Test = Messages.Enum_TestName_QIAplateSealingOrPlateDetectionTest;
            this.InfoText = Labels.TestSetup_QIAplateSealingOrPlateDetectionTestInfo_lbl;
        }

        #endregion Ctors and Dtor
        #region Public Methods and Operators

        /// <summary>
        /// Executes the test.
        /// </summary>
        public override TestResult Execute()
        {
            // Default result; the catch blocks log without touching it, so any handled error
            // returns Failed.
            var testResult = TestResult.Failed;
            // Outside the try, so a Resolve failure escapes Execute and nothing is closed.
            ICoreEngineMaintenanceProxy proxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            
            try
            {
                // This one proxy call decides the result; the test's name and info text play no
                // part in it.
                TestResultStatus result = proxy.QIAplateSealingTest();
                // Passed is the only status that becomes Passed; all others become Failed.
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
                // Has to precede the CommunicationException catch, since EndpointNotFoundException
                // is derived from it.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (CommunicationException ex)
            {
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            catch (TimeoutException ex)
            {
                // A separate catch because TimeoutException is unrelated to
                // CommunicationException; other exception types propagate after the finally block.
                this.logger.Log(RalsatraLogCategory.Error, ex);
            }
            finally
            {
                // Runs however the try ends, so a resolved proxy is handed with the logger to
                // CloseConnection even when an unhandled exception is leaving.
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
