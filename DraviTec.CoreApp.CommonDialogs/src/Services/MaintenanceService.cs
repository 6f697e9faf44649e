using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;

namespace DraviTec.CoreApp.CommonDialogs.Services
{
    /// <summary>
    /// Shows a due maintenance task of the connected instrument in the acknowledge dialog: a
    /// service user can acknowledge it there, any other user sees it only. Registered once (by
    /// <see cref="CommonDialogsModule"/>), so the tasks already announced are kept for the session.
    /// </summary>
    public class MaintenanceService : IMaintenanceService
    {
        private readonly IUnityContainer container;

        private readonly IRalsatraLoggerFacade logger;

        private readonly List<string> alreadyShownTasks = new List<string>();

        public MaintenanceService(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
        }

        public IList<string> AlreadyShownTasks
        {
            get { return this.alreadyShownTasks; }
        }

        /// <summary>
        /// Looks the task up in the schedule of the connected instrument (when it is the one with
        /// the serial number) and shows it on the UI thread; a lost engine connection is logged.
        /// </summary>
        public void ShowMaintenanceDialog(string serialNumber, string serviceTask)
        {
            Instrument instrument;
            ScheduleServiceTask scheduleServiceTask;
            ICoreEngineRobotAccessProxy robotAccessProxy = this.container.Resolve<ICoreEngineRobotAccessProxy>();
            ICoreEngineMaintenanceProxy maintenanceProxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                instrument = robotAccessProxy.FetchConnectedInstrument();
                if (instrument == null || instrument.SerialNumber != serialNumber)
                {
                    return;
                }

                scheduleServiceTask = maintenanceProxy.GetScheduleServiceTask(instrument).FirstOrDefault(s => s.ServiceTask.ToString() == serviceTask);
            }
            catch (CommunicationException exception)
            {
                this.logger.Log(RalsatraLogCategory.Service, exception);
                return;
            }
            catch (TimeoutException exception)
            {
                this.logger.Log(RalsatraLogCategory.Service, exception);
                return;
            }
            finally
            {
                ProxyCloseConnection.CloseConnection(robotAccessProxy, this.logger);
                ProxyCloseConnection.CloseConnection(maintenanceProxy, this.logger);
            }

            if (scheduleServiceTask == null)
            {
                return;
            }

            bool isViewOnly = !this.container.Resolve<ISessionController>().CurrentSession.CurrentUser.IsServiceUser;
            Action show = () => this.container.Resolve<IAcknowledgeServiceTaskViewModel>().ShowDialog(instrument, scheduleServiceTask, isViewOnly);
            this.container.Resolve<IDispatcher>().Invoke(show);
        }
    }
}
