/*
 * Runs the elution chamber clearance test for the elution side through the core engine maintenance
 * service and reports it as Passed or Failed. The constructor stores the Unity container and
 * logger and sets the Test name and InfoText that TestTO raises property-change notifications for.
 * Execute overrides the TestTO default, which returns Passed. It resolves a new proxy per call,
 * requests the elution-side clearance status once, maps it to a TestResult and closes the proxy in
 * a finally block.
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
    public class ElutionChamberClearanceTestElutionSide : TestTO
    {
        #region data Members

        /// <summary>
        /// The proxy is resolved from this container inside Execute, so every run gets its own
        /// proxy instance from the container's registration.
        /// </summary>
        private readonly IUnityContainer container;
        private IRalsatraLoggerFacade Logger;

        #endregion Data Members

        public ElutionChamberClearanceTestElutionSide(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.Logger = logger;
            this.Test = Messages.Enum_TestName_ElutionChamberClearanceTestElutionSide;
            this.InfoText = Labels.TestSetup_ElutionChamberClearanceTestInfo_lbl;
        }

        public override TestResult Execute()
        {
            // Kept as Failed when a communication-related exception is caught, since only a
            // returned status overwrites it.
            TestResult testResult = TestResult.Failed;
            ICoreEngineMaintenanceProxy coreEngineMaintenanceProxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                // A single synchronous service call; its status is the only input to the result.
                TestResultStatus testResultStatus = coreEngineMaintenanceProxy.ElutionChamberClearanceTestElutionSide();
                // Pass yields Passed; any other status yields Failed.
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
                // These three handlers log the exception and continue to the return, so the error
                // is not visible to the caller except as Failed.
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
                // Closing happens here so it runs after success, after a handled error, and before
                // an unhandled exception propagates.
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
