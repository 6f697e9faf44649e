/*
 * Tests Save on the tip-rack calibration page against a recording calibration proxy. The shared
 * helper resolves the page from a container with a service session, an inline dispatcher and
 * recording proxies. It hands the page one selected socket and a rack, enables Save, executes it
 * and waits for the busy-dialog event. The tests then compare the socket and commands after an
 * engine call that returns and one that throws a CommunicationException.
 */
using System;
using System.ServiceModel;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks;
using DraviTec.CoreApp.Configuration.Tests;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.GalteLin.Model;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The tip-rack calibration page: Save stores the calibrated rack position of the selected
    /// socket through the engine.
    /// </summary>
    public class TipRacksPageTests
    {
        [Fact]
        public void ASavedRackPositionLoadsTheSocketAndOffersItsPickupTest()
        {
            // No answers set, so the save call returns its default.
            var calibration = new RecordingProxy<ICoreEngineCalibrationProxy>();

            var page = SaveThePositionOfTheSelectedSocket(calibration);

            Assert.Contains("SaveOrUpdateTipRackCalibration", calibration.Calls);
            Assert.True(page.Worktable.SelectedSocket.IsLoaded);
            Assert.True(page.TestTipPickupCommand.CanExecute(EmptyCommandArgument.Empty));
            // Once saved, Save is no longer offered.
            Assert.False(page.SaveXYPositionCommand.CanExecute(EmptyCommandArgument.Empty));
        }

        /// <summary>
        /// A save the engine cannot be reached for stores nothing: the socket is not loaded and its
        /// pickup cannot be tested.
        /// </summary>
        [Fact]
        public void ASaveTheEngineCannotBeReachedForLeavesTheSocketNotLoaded()
        {
            var calibration = new RecordingProxy<ICoreEngineCalibrationProxy>();
            // The save call now throws, the engine being unreachable.
            calibration.Throws["SaveOrUpdateTipRackCalibration"] = new CommunicationException();

            var page = SaveThePositionOfTheSelectedSocket(calibration);

            Assert.Contains("SaveOrUpdateTipRackCalibration", calibration.Calls);
            Assert.False(page.Worktable.SelectedSocket.IsLoaded);
            Assert.False(page.TestTipPickupCommand.CanExecute(EmptyCommandArgument.Empty));
        }

        /// <summary>
        /// Save on the page with a moved position (Save offered) of socket PeSocket1; returns once
        /// the save has ended (it closes the busy dialog). Its worktable is handed to it.
        /// </summary>
        private static TipRacksViewModel SaveThePositionOfTheSelectedSocket(RecordingProxy<ICoreEngineCalibrationProxy> calibration)
        {
            var session = new RecordingProxy<ISessionController>();
            // Read as a property, so the answer is keyed by its getter's name; the session has a
            // service user and the Service mode.
            session.Answers["get_CurrentSession"] = new Session(new UserInfo("service", DateTime.Now, true, true), new ApplicationMode("Service", "Service"));
            var events = new EventAggregator();
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(events);
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            container.RegisterInstance(new RecordingProxy<IWaitCursorEndpoint>().Proxy);
            container.RegisterInstance(session.Proxy);
            container.RegisterInstance(calibration.Proxy);
            // Set before Resolve so the page and what it locates use this container.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var page = container.Resolve<TipRacksViewModel>();
            // One available socket, named PeSocket1 and selected, so Save has a socket to store
            // the rack position for.
            var socket = new SocketTO { IsAvailable = true };
            socket.SocketName.Add(SocketName.PeSocket1);
            page.Worktable = new WorkTableTO(new RalsatraObservableList<SocketTO> { socket }) { SelectedSocket = socket };
            page.TipRackInformation = new TipRack { TipRackId = "TR50" };
            // Set by hand so Save is offered without first moving a position.
            page.IsSaveXYPositionEnabled = true;
            int ended = 0;
            // Runs on the publishing thread and counts with Interlocked, since the save may
            // publish from another thread.
            events.GetEvent<ShowBusyDialogEvent>().Subscribe(args => Interlocked.Increment(ref ended), ThreadOption.PublisherThread, true, null);

            page.SaveXYPositionCommand.Execute(EmptyCommandArgument.Empty);
            // SpinUntil gives false after 5000 ms, so a save that never ends fails here instead of
            // hanging.
            Assert.True(SpinWait.SpinUntil(() => ended == 1, 5000));
            return page;
        }
    }
}
