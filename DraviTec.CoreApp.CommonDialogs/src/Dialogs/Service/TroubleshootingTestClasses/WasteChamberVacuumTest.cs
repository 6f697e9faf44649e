/*
 * Runs the waste chamber vacuum check by resolving a maintenance proxy from the Unity container,
 * calling its vacuum test and mapping the returned status to a TestResult. The constructor sets
 * the test name and info text. Execute resolves the proxy on every call, logs connection failures,
 * and closes the proxy in finally.
 */
using System;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure.Utility;
using System.ServiceModel;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses
{
    /// <summary>
    /// Troubleshooting test for waste chamber vacuum; no post-test step is set.
    /// </summary>
    public class WasteChamberVacuumTest : TestTO
    {
        #region Fields

            private readonly IUnityContainer container;
            private IRalsatraLoggerFacade logger;

        #endregion
        public WasteChamberVacuumTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            Test = Messages.Enum_TestName_WasteChamberVacuumTest;
            InfoText = Labels.TestSetup_WasteChamberVacuumTestInfo_lbl;
        }

        public override TestResult Execute()
        {
            // Defaults to Failed so caught communication or timeout errors return Failed.
            TestResult result = TestResult.Failed;
            // Resolve sits outside the try, so an exception from it propagates unlogged and the
            // finally block never runs.
            Common.Infrastructure.ICoreEngineMaintenanceProxy proxy = this.container.Resolve<Common.Infrastructure.ICoreEngineMaintenanceProxy>();

            try
            {
                Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus testResult = proxy.WasteChamberVacuumTest();
                // Only Pass counts as Passed; other statuses fall through to Failed.
                if (testResult == Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus.Pass)
                    result = TestResult.Passed;
                else
                    result = TestResult.Failed;
            }
            catch (EndpointNotFoundException error)
            {
                // EndpointNotFoundException derives from CommunicationException, so its handler
                // must come first or the compiler rejects it as unreachable.
                this.logger.Log(Infrastructure.SystemLogCategory.Error, error);
            }
            catch (CommunicationException error)
            {
                this.logger.Log(Infrastructure.SystemLogCategory.Error, error);
            }
            catch (TimeoutException error)
            {
                // TimeoutException is not a CommunicationException, so it needs its own handler to
                // be logged rather than propagated.
                this.logger.Log(Infrastructure.SystemLogCategory.Error, error);
            }
            finally
            {
                // Closing runs on every path; exceptions not caught above leave after the proxy is
                // closed.
                if (null != proxy)
                {
                    ProxyCloseConnection.CloseConnection(proxy, this.logger);
                    proxy = null;
                };
            }
            // Passed is returned only when the service reported Pass and no caught exception
            // occurred.
            return result;
        }
    }
}
