/*
 * Runs the waste chamber bleed-down time test as a troubleshooting TestTO, with the same flow as
 * the sealing test. A maintenance proxy is resolved, the test runs on it, and a Pass status maps
 * to Passed while any other status maps to Failed. Endpoint, communication and timeout errors are
 * logged and give Failed, and the proxy is closed in the finally block. Unlike the sealing test,
 * the constructor sets no post-test text and no post-test flag.
 */
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Infrastructure.Utility;
using System;
using System.ServiceModel;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses
{
    public class WasteChamberBleedDownTime : TestTO
    {
        #region Fields

        private readonly IUnityContainer container;
        private IRalsatraLoggerFacade logger;

        #endregion Fields

        public WasteChamberBleedDownTime(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            Test = Messages.Enum_TestName_WasteChamberBleedDownTime;
            InfoText = Labels.TestSetup_WasteChamberBleedDownTimeInfo_lbl;
        }

        public override TestResult Execute()
        {
            TestResult result = TestResult.Failed;
            // The proxy is resolved on each Execute call rather than held in a field, and it is
            // closed in the finally block below.
            Common.Infrastructure.ICoreEngineMaintenanceProxy proxy = this.container.Resolve<Common.Infrastructure.ICoreEngineMaintenanceProxy>();
            try
            {
                Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus testResult = proxy.WasteChamberBleedDownTimeTest();
                if (testResult == Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus.Pass)
                    result = TestResult.Passed;
                else
                    result = TestResult.Failed;
            }
            catch (EndpointNotFoundException error)
            {
                // A caught error leaves result at its initial Failed value; any other exception
                // type propagates once the finally block has run.
                this.logger.Log(Infrastructure.SystemLogCategory.Error, error);
            }
            catch (CommunicationException error)
            {
                this.logger.Log(Infrastructure.SystemLogCategory.Error, error);
            }
            catch (TimeoutException error)
            {
                this.logger.Log(Infrastructure.SystemLogCategory.Error, error);
            }
            finally
            {
                if (null != proxy)
                {
                    ProxyCloseConnection.CloseConnection(proxy, this.logger);
                    proxy = null;
                };
            }
            return result;
        }
    }
}
