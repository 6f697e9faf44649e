/*
 * Runs the elution chamber bleed-down time test through the core engine maintenance service and
 * turns its status into a Passed or Failed TestResult. The constructor only records the container
 * and logger and sets the localized Test name and InfoText inherited from TestTO. All service work
 * happens in Execute, which replaces TestTO's default result of Passed. Each Execute call resolves
 * its own proxy, makes one service call and closes that proxy in a finally block, whether the call
 * returns or throws.
 */
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using System;
using System.ServiceModel;
using TestResult = DraviTec.CoreApp.CommonDialogs.TransferObject.TestResult;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses
{
    public class ElutionChamberBleedDownTime : TestTO
    {
        #region data Members

        /// <summary>
        /// Kept so Execute can resolve ICoreEngineMaintenanceProxy at the moment the test is run.
        /// </summary>
        private readonly IUnityContainer container;
        private IRalsatraLoggerFacade Logger;

        #endregion Data Members

        public ElutionChamberBleedDownTime(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.Logger = logger;
            this.Test = Messages.Enum_TestName_ElutionChamberBleedDownTime;
            this.InfoText = Labels.TestSetup_ElutionChamberBleedDownTimeInfo_lbl;
        }

        public override TestResult Execute()
        {
            // Default outcome; it is replaced only when the service call returns, so a logged
            // communication failure reports Failed.
            TestResult testResult = TestResult.Failed;
            ICoreEngineMaintenanceProxy coreEngineMaintenanceProxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                TestResultStatus testResultStatus = coreEngineMaintenanceProxy.ElutionChamberBleedDownTimeTest();
                // Any status other than Pass counts as a failure.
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
                // Endpoint, communication and timeout errors are logged at Error level and
                // swallowed, so the caller sees only the Failed result.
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
                // Runs even when an uncaught exception leaves the try, so the proxy is closed on
                // every path once it has been resolved.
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
