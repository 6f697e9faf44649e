/*
 * Runs the elution chamber vacuum test through the core engine maintenance service and maps its
 * status to a Passed or Failed TestResult. The constructor keeps the container and logger and
 * assigns the localized Test name and InfoText from TestTO. Execute overrides TestTO's default of
 * Passed. It resolves a proxy, makes one call for the vacuum test status and always passes the
 * proxy to ProxyCloseConnection in a finally block once it has been resolved.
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
    public class ElutionChamberVacuumTest : TestTO
    {
        #region data Members

        /// <summary>
        /// Only used to resolve the maintenance proxy at the start of each Execute call.
        /// </summary>
        private readonly IUnityContainer container;
        private IRalsatraLoggerFacade Logger;

        #endregion Data Members

        public ElutionChamberVacuumTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.Logger = logger;
            this.Test = Messages.Enum_TestName_ElutionChamberVacuumTest;
            this.InfoText = Labels.TestSetup_ElutionChamberVacuumTestInfo_lbl;
        }

        public override TestResult Execute()
        {
            // Pre-set to Failed so that a handled endpoint, communication or timeout error still
            // returns a definite result.
            TestResult testResult = TestResult.Failed;
            // Resolution sits before the try, so an exception from Resolve skips the handlers and
            // the finally block.
            ICoreEngineMaintenanceProxy coreEngineMaintenanceProxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                TestResultStatus testResultStatus = coreEngineMaintenanceProxy.ElutionChamberVacuumTest();
                // Pass is the only status mapped to Passed.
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
                // EndpointNotFoundException is handled before its base CommunicationException; all
                // three handlers log at Error level and swallow the exception.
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
                // Any exception not handled above still runs this block, so the proxy is closed
                // before that exception leaves Execute.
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
