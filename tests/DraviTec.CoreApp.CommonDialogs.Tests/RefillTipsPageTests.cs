/*
 * Drives the QIACube refill-tips page from the two tip-detector racks the calibration proxy
 * answers. The page is given a two-item work list, then prepared, activated and view-loaded, in
 * that order, before its WorktableTO is read. The test marks tips as refilled on the diluent rack.
 * It then checks that deactivating the page sends the edited socket list to the run control proxy.
 */
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The calibrate-item wizard's first page, on the sockets the engine's
    /// CalculateRequiredTipsForCalibration answers (as the engine test sees it answer them).
    /// </summary>
    public class RefillTipsPageTests
    {
        [Fact]
        public void TheRefillPageShowsTheTwoTipDetectorSocketsAndHandsARefilledRackBackToTheEngine()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingProxy<IDispatcher>().Proxy);
            var calibration = new RecordingProxy<ICoreEngineCalibrationProxy>();
            // Both sockets carry a rack that requires two tips; the waste rack is never edited and
            // must still show RequiredTipCount 2.
            calibration.Answers["CalculateRequiredTipsForCalibration"] = new List<WorktableSocket> { Rack("TipDetectorDiluent"), Rack("TipDetectorWaste") };
            // An ArgumentsProxy, because the final assertion needs the socket list passed to
            // UpdateWorkTableWithSocketList, not just the call's name.
            var runControl = new ArgumentsProxy<ICoreEngineRunControlProxy>();
            runControl.Answers["GetWorktableSetupFromLastRun"] = new WorktableSetup();
            container.RegisterInstance(calibration.Proxy);
            container.RegisterInstance(runControl.Proxy);
            container.RegisterType<ITipSelectionViewModel, TipSelectionViewModel>();
            container.InjectMockViewType<TipSelectionViewModel>();
            container.InjectMockViewType<RefillTipsForQIACubeViewModel>();
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var page = container.Resolve<RefillTipsForQIACubeViewModel>();
            page.Initialize(new List<CalibrationWorkList> { new CalibrationWorkList { LabwareID = "P96" }, new CalibrationWorkList { LabwareID = "T1500" } });

            page.Prepare(null);
            page.Activate();
            page.ViewLoaded();
            SocketTO diluent = page.WorktableTO.Sockets.First(s => s.SocketName[0] == SocketName.TipDetectorDiluent);
            // Marks the first two of the rack's three positions as holding tips, and sets the
            // available count to match.
            diluent.TipRackTO[0].Positions.Take(2).ToList().ForEach(p => p.IsTipAvailable = true);
            diluent.TipRackTO[0].AvailableTipCount = 2;
            // Deactivation is the step that hands the rack back to the run control proxy; the
            // assertions below read what it sent.
            page.Deactivate();

            Assert.Contains(page.WorktableTO.Sockets, s => s.SocketName[0] == SocketName.TipDetectorWaste && s.TipRackTO[0].RequiredTipCount == 2);
            var sent = (List<WorktableSocket>)runControl.Arguments["UpdateWorkTableWithSocketList"][0];
            // Two of the three positions were marked, so the sent diluent rack must show exactly
            // two available tips.
            Assert.Equal(2, ((TipRack)sent.Single(s => s.SocketName == "TipDetectorDiluent").SocketContent).PositionList.Count(p => p.IsTipAvailable));
        }

        /// <summary>
        /// Builds a socket of the given name holding a 200-tip rack with three positions, A01 to
        /// C01, that requires two tips; the helper sets no position as holding a tip.
        /// </summary>
        private static WorktableSocket Rack(string socketName)
        {
            var tipRack = new TipRack { TipRackId = "TR200", TipId = "TIP200", TipCapacity = 200, RequiredTipCount = 2 };
            tipRack.PositionList.AddRange(new[] { "A01", "B01", "C01" }.Select(label => new Position { Label = label }));
            return new WorktableSocket { SocketName = socketName, SocketContent = tipRack };
        }
    }
}
