/*
 * Resolves the QIACube labware page from a container of recording proxies and lets it load the
 * library's one plate and one tube. Loading finishes later than Activate, so the test polls until
 * both items are there. The test then chooses the plate, records which sockets are offered,
 * selects B2 and asks whether the add command may run. Last it chooses the tube and deactivates.
 * The add itself is never run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    using DraviTec.CoreApp.Configuration.Tests;

    /// <summary>
    /// The calibration wizard's labware page, on the labware the engine answers for the library
    /// (as the engine test sees it answer the page's filter).
    /// </summary>
    public class LabwareCalibrationPageTests
    {
        [Fact]
        public void TheLabwarePageListsTheLibrarysLabwareAndOffersAPlatesSocketsForTheWorkList()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // Gives the page an IDispatcher to route its updates through, registered before the
            // page is resolved.
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            var plate = new Plate { PlateId = "P96", Name = "P96", IsCurrentlyAvailable = true };
            // Five compatible sockets; once the plate is chosen, exactly these must be offered as
            // available, in this order.
            plate.CompatibleSockets.AddRange(new[] { "B1", "B2", "B3", "C1", "C2" }.Select(name => new Socket { Name = name }));
            var tube = new Tube { TubeId = "T1500", Name = "T1500", IsCurrentlyAvailable = true };
            tube.CompatibleAdapter.AddRange(new[] { "MB", "RB" }.Select(id => new Adapter { AdapterId = id, Name = id, IsCurrentlyAvailable = true }));
            var labware = new RecordingProxy<ICoreEngineLabwareManagementProxy>();
            // Answers are keyed by the proxy member's name; these two lists are what give
            // LabwareTO its two entries, P96 then T1500.
            labware.Answers["GetAllPlateForLabwareManager"] = new List<Plate> { plate };
            labware.Answers["GetAllTubeForLabwareManager"] = new List<Tube> { tube };
            var calibration = new RecordingProxy<ICoreEngineCalibrationProxy>();
            // An empty history list is answered rather than leaving the member unanswered.
            calibration.Answers["CalibrationHistoryData"] = new List<CalibrationHistory>();
            container.RegisterInstance(labware.Proxy);
            container.RegisterInstance(calibration.Proxy);
            container.InjectMockViewType<LabwareForQIACubeViewModel>();
            // Set before Resolve, so anything the page looks up through the locator comes from
            // this same container.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var page = container.Resolve<LabwareForQIACubeViewModel>();

            page.Prepare(null);
            page.Activate();
            Stopwatch wait = Stopwatch.StartNew();
            // Polls every 20 ms for up to 10 seconds; if loading never reaches two items, the
            // Single call below throws instead of the test hanging.
            while (page.LabwareTO.Count < 2 && wait.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(20);
            }

            page.SelectLabware = page.LabwareTO.Single(l => l.LabwareID == "P96");
            // Read right after choosing the plate, before another labware is selected.
            string[] offered = page.Sockets.Where(s => s.IsAvailable).Select(s => s.Name).ToArray();
            bool addReevaluated = false;
            EventHandler onCanExecuteChanged = (sender, e) => addReevaluated = true;
            // Subscribed before B2 is selected, so the flag shows whether that selection re-raises
            // CanExecuteChanged.
            page.AddToWorkList.CanExecuteChanged += onCanExecuteChanged;
            page.Sockets.Single(s => s.SocketName[0] == SocketName.B2).IsSelected = true;
            bool canAdd = page.AddToWorkList.CanExecute(EmptyCommandArgument.Empty);
            page.SelectLabware = page.LabwareTO.Single(l => l.LabwareID == "T1500");
            page.Deactivate();

            // Adding itself (OnAddToWorkListExecute) names WPF's MessageBoxResult and does not run
            // under Mono: it runs while no snapshot is held, as choosing the next labware does.
            Assert.Equal(new[] { "P96", "T1500" }, page.LabwareTO.Select(l => l.LabwareID));
            Assert.Equal(new[] { "B1", "B2", "B3", "C1", "C2" }, offered);
            Assert.True(addReevaluated && canAdd);
            Assert.True(page.ListAvailability);
            // Keeps the handler reachable until after the asserts, so even a command that held its
            // handlers weakly could not lose it before the flag was read.
            GC.KeepAlive(onCanExecuteChanged);
        }
    }
}
