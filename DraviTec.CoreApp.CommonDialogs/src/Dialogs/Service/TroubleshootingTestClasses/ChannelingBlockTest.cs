/*
 * Runs the channeling block test on the instrument through the core engine maintenance service and
 * reports the outcome as Passed or Failed. The constructor stores the container and logger and
 * fills in the display name and info text that TestTO exposes to the view. Execute overrides
 * TestTO's version, which simply returns Passed. Each call resolves a fresh proxy, asks it once
 * for the test status and hands the proxy to ProxyCloseConnection before returning.
 */
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.Infrastructure;
using System;
using System.ServiceModel;
using TestResult = DraviTec.CoreApp.CommonDialogs.TransferObject.TestResult;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses
{
    public class ChannelingBlockTest : TestTO
    {
        #region data Members

        /// <summary>
        /// Used in Execute to resolve a maintenance proxy for each run rather than once at
        /// construction.
        /// </summary>
        private readonly IUnityContainer container;
        private IRalsatraLoggerFacade Logger;

        #endregion Data Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelingBlockTest" /> class.
        /// </summary>
        public ChannelingBlockTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.Logger = logger;
            this.Test = Messages.Enum_TestName_ChannelingBlockTest;
            this.InfoText = Labels.TestSetup_ChannelingBlockTestInfo_lbl;
        }

        /// <summary>
        /// Executes the selected Test.
        /// </summary>
        public override TestResult Execute()
        {
            // Starts as Failed so that a caught endpoint, communication or timeout error leaves
            // the test reported as failed.
            TestResult testResult = TestResult.Failed;
            // Resolved outside the try, so if resolution throws, the exception propagates and the
            // finally block does not run for it.
            ICoreEngineMaintenanceProxy coreEngineMaintenanceProxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                TestResultStatus testResultStatus = coreEngineMaintenanceProxy.ChannelingBlockTest();
                // Only Pass maps to Passed; every other status value becomes Failed.
                if (testResultStatus == TestResultStatus.Pass)
                {
                    testResult = TestResult.Passed;
                }
                else
                {
                    testResult = TestResult.Failed;
                }
            }
            catch (EndpointNotFoundException endpointNotFound)
            {
                // The endpoint handler must come before the CommunicationException handler because
                // EndpointNotFoundException derives from it; errors caught here are logged and not
                // rethrown.
                this.Logger.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.Error, endpointNotFound);
            }
            catch (CommunicationException communicationException)
            {
                this.Logger.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.Error, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                this.Logger.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogCategory.Error, timeoutException);
            }
            finally
            {
                // Exception types not caught above still pass through this block, so the proxy is
                // closed before they propagate.
                if (coreEngineMaintenanceProxy != null)
                {
                    ProxyCloseConnection.CloseConnection(coreEngineMaintenanceProxy, this.Logger);
                    coreEngineMaintenanceProxy = null;
                }
            }

            return testResult;
        }
    }
}
