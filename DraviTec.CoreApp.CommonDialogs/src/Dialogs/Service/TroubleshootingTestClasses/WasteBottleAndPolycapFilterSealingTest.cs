/*
 * Runs the waste bottle and polycap filter sealing test as a troubleshooting TestTO. The
 * constructor fills the display texts and marks a post-test step as required. Execute resolves a
 * maintenance proxy from the Unity container, runs the test on it and turns the returned status
 * into a TestResult. Endpoint, communication and timeout errors are logged and reported as Failed
 * instead of being thrown, and the finally block closes the proxy connection.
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
    public class WasteBottleAndPolycapFilterSealingTest : TestTO
    {
        #region Fields

        private readonly IUnityContainer container;
        private IRalsatraLoggerFacade logger;
        private string postTestInfoText;

        #endregion Fields

        public string PostTestInfoText
        {
            get { return postTestInfoText; }
            set
            {
                postTestInfoText = value;
                base.OnPropertyChanged(CommonDialogs.Resources.Messages.TroubleshootingTestPostTestInfo_lbl);
            }
        }

        public WasteBottleAndPolycapFilterSealingTest(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
            Test = Messages.Enum_TestName_WasteBottleAndPolycapFilterSealingTest;
            InfoText = Labels.TestSetup_WasteBottleAndPolycapFilterSealingTestInfo_lbl;
            PostTestInfoText = Labels.TestSetup_WasteBottleAndPolycapFilterSealingTest_PostTestInfo_lbl;
            // Marks that a post-test step follows this test; the bleed-down test class does not
            // set this in its constructor.
            IsPostTestRequired = true;
        }

        public override TestResult Execute()
        {
            // Starts as Failed so that each caught exception path returns Failed without assigning
            // it again.
            TestResult result = TestResult.Failed;
            Common.Infrastructure.ICoreEngineMaintenanceProxy proxy = this.container.Resolve<Common.Infrastructure.ICoreEngineMaintenanceProxy>();

            try
            {
                Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus testResult = proxy.WasteBottleAndPolycapFilterSealingTest();
                // Only a Pass status maps to Passed; any other status value gives Failed.
                if (testResult == Common.ObjectModel.DataModel.Monitoring.TestResults.TestResultStatus.Pass)
                    result = TestResult.Passed;
                else
                    result = TestResult.Failed;
            }
            catch (EndpointNotFoundException error)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch must
                // stay before the general one, or the compiler rejects the order.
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
                // This block also runs when an uncaught exception leaves Execute, so the
                // connection is closed before that exception propagates.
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
