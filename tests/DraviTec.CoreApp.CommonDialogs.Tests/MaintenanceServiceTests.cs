/*
 * Checks which announcements of a due maintenance task make MaintenanceService dispatch the
 * acknowledge dialog. Two things must match: the announced serial number must be the connected
 * instrument's, and the task name must be one of the scheduled tasks. The engine proxies come from
 * container factories and the session from a recording proxy. The recording dispatcher's call list
 * shows whether anything was dispatched.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Services;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.GalteLin.Model;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The due maintenance tasks the main region announces: each goes to the acknowledge dialog
    /// on the UI thread when it is a task of the connected instrument.
    /// </summary>
    public class MaintenanceServiceTests
    {
        [Fact]
        public void DueTaskOfTheConnectedInstrumentIsShownOnTheUIThread()
        {
            var robot = new RecordingProxy<ICoreEngineRobotAccessProxy>();
            var maintenance = new RecordingProxy<ICoreEngineMaintenanceProxy>();
            var dispatcher = new RecordingProxy<IDispatcher>();
            var session = new RecordingProxy<ISessionController>();
            robot.Answers["FetchConnectedInstrument"] = new Instrument { SerialNumber = "SN-1" };
            // Only PipettorHead is scheduled, so its ToString name is the one task string that can
            // match.
            maintenance.Answers["GetScheduleServiceTask"] = new List<ScheduleServiceTask> { new ScheduleServiceTask { ServiceTask = ServiceTask.PipettorHead } };
            session.Answers["get_CurrentSession"] = new Session(new UserInfo("service", DateTime.Now, true, true), new ApplicationMode("Service", "Service"));
            IUnityContainer container = new UnityContainer();
            // Each factory hands back the same recording proxy whose answers were set above,
            // however often it is resolved.
            container.RegisterFactory<ICoreEngineRobotAccessProxy>(c => robot.Proxy);
            container.RegisterFactory<ICoreEngineMaintenanceProxy>(c => maintenance.Proxy);
            container.RegisterInstance<IDispatcher>(dispatcher.Proxy);
            container.RegisterInstance<ISessionController>(session.Proxy);
            var service = new MaintenanceService(container, new NullLogger());

            // A wrong serial with a valid task, then the right serial with an unscheduled task
            // name; neither may reach the dispatcher.
            service.ShowMaintenanceDialog("SN-2", ServiceTask.PipettorHead.ToString());
            service.ShowMaintenanceDialog("SN-1", "NoSuchTask");
            Assert.Empty(dispatcher.Calls);

            service.ShowMaintenanceDialog("SN-1", ServiceTask.PipettorHead.ToString());
            // Exactly one Invoke: the matching announcement goes onto the UI thread once.
            Assert.Equal(new[] { "Invoke" }, dispatcher.Calls);
        }
    }
}
