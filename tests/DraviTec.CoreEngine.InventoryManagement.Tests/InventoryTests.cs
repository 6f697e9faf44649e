/*
 * Tests the inventory management module in a container joined like the bootstrapper's. It covers
 * preserving and restoring the worktable across a restart, storing axis counters through
 * calibration data, using up tips and moving liquid in the runtime inventory, converting steps to
 * distances, and refusing wells without height calibration. Dependencies are Fakes. The unit of
 * work factory returns the same fake unit of work from every Create call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Tests;
using Microsoft.Practices.Unity;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Unity;
using Xunit;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using StoredCounters = DraviTec.CoreEngine.ObjectModel.Calibration.InstrumentSerialNumber;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.InventoryManagement.Tests
{
    public partial class InventoryTests
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test has its own container.
        /// </summary>
        private readonly IUnityContainer container = new UnityContainer();

        private readonly Fake<ICalibrationDataRepository> calibrationData = new Fake<ICalibrationDataRepository>();

        /// <summary>
        /// Shared by reference: the counter fake returns saved counters only for this object.
        /// </summary>
        private readonly Instrument instrument = new Instrument { Id = 3, InstrumentType = InstrumentType.QIAcubeHT };

        private readonly Fake<IMonitoringManager> monitoring = new Fake<IMonitoringManager>();

        /// <summary>
        /// Joins the inventory as the bootstrapper does: the monitoring manager first, then the
        /// module, then the persistence module's repositories; the service locator over the
        /// container.
        /// </summary>
        public InventoryTests()
        {
            container.RegisterInstance<IMonitoringManager>(monitoring.With("Instrument", instrument).Object);
            new InventoryManagementModule(container).Initialize();
            container.RegisterInstance<ICalibrationDataRepository>(calibrationData.Object);
            // Every Create returns the same fake IUnitOfWork.
            container.RegisterInstance<IUnitOfWorkFactory>(new Fake<IUnitOfWorkFactory>().With("Create", new Fake<IUnitOfWork>().Object).Object);
            // SetLocatorProvider replaces a global provider, so each test instance points it at
            // its own container.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
        }

        [Fact]
        public void Saves_and_restores_the_worktable_and_the_axis_counters()
        {
            // The run's worktable is preserved when the engine stops ...
            IInventoryManagement inventory = container.Resolve<IInventoryManagement>();
            IWorkTableSerializationService serialization = container.Resolve<IWorkTableSerializationService>();
            // The preserved file is removed so that retrieval is first expected to give null;
            // File.Delete does not throw when the file is absent.
            File.Delete(WorkTableSerializationService.PreservedWorktablePath);
            Assert.Null(serialization.RetrievePreservedWorktable());
            var plate = new Plate { PlateId = "P96" };
            var well = new Well { Position = new Position { Label = "A1" }, Liquid = new Liquid { LiquidTypeSymbolName = "Lysate" } };
            plate.Wells.Add(well);
            var worktable = new WorktableSetup();
            worktable.SocketB1.SocketContent = plate;
            inventory.UpdateWorktablePlanningSetup(worktable);
            // What is preserved is the inventory's own setup after the update, not the local
            // worktable object.
            serialization.PreserveWorktable(inventory.Inventory.WorktableSetup);

            // ... and restored into the runtime inventory when it starts again.
            var restarted = new UnityContainer();
            // A second container stands for a restarted engine. Nothing carries over to it except
            // the file at the preserved path.
            restarted.RegisterInstance<IMonitoringManager>(new Fake<IMonitoringManager>().With("Instrument", instrument).Object);
            new InventoryManagementModule(restarted).Initialize();
            WorktableSetup preserved = restarted.Resolve<IWorkTableSerializationService>().RetrievePreservedWorktable();
            // The restored setup goes into IRuntimeInventory and is expected to show through
            // IInventoryManagement from the same container.
            restarted.Resolve<IRuntimeInventory>().UpdateWorktableSetup(preserved);

            IInventoryManagement restoredInventory = restarted.Resolve<IInventoryManagement>();
            Assert.Equal("P96", ((Plate)restoredInventory.Inventory.WorktableSetup.SocketB1.SocketContent).PlateId);
            // Exactly one liquid entry is expected, keyed by socket B1 and well A1 and built from
            // the plate's single filled well.
            KeyValuePair<WellIdentifier, Liquid> mapped = Assert.Single(restoredInventory.Inventory.LiquidMap);
            Assert.Equal("B1", mapped.Key.SocketName);
            Assert.Equal("A1", mapped.Key.PositionLabel);
            Assert.Equal("Lysate", mapped.Value.LiquidTypeSymbolName);

            // The axis counters the engine counted go into the instrument's record and come back.
            var counters = new StoredCounters { SerialNumber = "QHT-1", XCounter = 40, PinchValveCounter = 44 };
            StoredCounters saved = null;
            // Counters are returned only for the shared instrument, so Assert.Same below checks a
            // round trip of the same object.
            calibrationData.With("SaveAllAxisCountersToDB", (Func<object[], object>)(args => saved = (StoredCounters)args[0]))
                .With("FetchInstrumentCounter", (Func<object[], object>)(args => args[0] == instrument ? saved : null));

            inventory.SaveAllAxisCountersToDB(counters);

            Assert.Same(counters, inventory.FetchInstrumentCounter(instrument));
        }

        [Fact]
        public void A_run_takes_clean_tips_and_moves_liquid_between_the_wells_of_the_worktable()
        {
            // The rack holds one available tip, at A1, so a second request runs out.
            var tipRack = new TipRack { TipRackId = "TR200", TipCapacity = 200 };
            tipRack.PositionList.Add(new Position { Label = "A1", IsTipAvailable = true });
            var plate = new Plate { PlateId = "P96" };
            var source = new Well { Position = new Position { Label = "A1" }, Liquid = new Liquid { LiquidID = "L1", LiquidTypeSymbolName = "Lysate", Volume = 100 } };
            var destination = new Well { Position = new Position { Label = "A2" } };
            plate.Wells.Add(source);
            plate.Wells.Add(destination);
            var worktable = new WorktableSetup();
            worktable.SocketA1.SocketContent = tipRack;
            worktable.SocketB1.SocketContent = plate;
            IRuntimeInventory runtime = container.Resolve<IRuntimeInventory>();
            runtime.UpdateWorktableSetup(worktable);

            WellIdentifier tip = runtime.GetCleanTipPosition(200);
            // The tip is taken through IInventoryManagement, while the next search uses the
            // runtime inventory, so both are expected to share state.
            container.Resolve<IInventoryManagement>().MakeTipUnavailableInInventory(tip);
            Assert.Equal(new[] { "A1", "TR200", "A1" }, new[] { tip.SocketName, tip.TipRackId, tip.PositionLabel });
            Assert.Throws<RunOutOfTipsException>(() => runtime.GetCleanTipPosition(200));

            var sourceWell = new WellIdentifier { SocketName = "B1", PositionLabel = "A1" };
            var destinationWell = new WellIdentifier { SocketName = "B1", PositionLabel = "A2" };
            // Moves 30 from A1 to A2: 100 − 30 leaves 70 in A1. A2 starts without liquid, and
            // UpdateLiquidConcentration gives it the source liquid L1.
            runtime.UpdateLiquidVolumeDelta(-30, sourceWell);
            runtime.UpdateLiquidVolumeDelta(30, destinationWell);
            runtime.UpdateLiquidConcentration(destinationWell, source.Liquid);

            Assert.Equal(70, source.Liquid.Volume.Value);
            // After the transfer, both wells carry liquid L1.
            Assert.Equal(new[] { "A1", "A2" }, runtime.GetWellIdentifierForLiquid("L1").Keys.Select(w => w.PositionLabel).OrderBy(l => l));
            // With a minimum of 50, only A1 at 70 is expected; A2 received 30.
            Assert.Equal("A1", Assert.Single(runtime.GetWellIdentifierForLiquidWithVolume(source.Liquid, 50)).Key.PositionLabel);
        }

        [Fact]
        public void Steps_turn_into_millimetres_on_the_worktable_axes_and_stay_steps_on_the_plunger()
        {
            // No entry is given for the P axis.
            var constants = new Fake<IRobotConstants>().With("WorkTableStepsPerMM", new Dictionary<Axis, double> { { Axis.XAxis, 80 }, { Axis.ZAxis, 200 } });
            container.RegisterInstance<IRobotConstants>(constants.Object);
            IInventoryManagement inventory = container.Resolve<IInventoryManagement>();

            // 1000 steps / 80 steps per mm = 12.5 mm.
            Assert.Equal(12.5, inventory.GetDistanceForSteps(1000, Axis.XAxis));
            // 1000 / 200 = 5 mm.
            Assert.Equal(5, inventory.GetDistanceForSteps(1000, Axis.ZAxis));
            // The plunger keeps its value in steps: 1000.
            Assert.Equal(1000, inventory.GetDistanceForSteps(1000, Axis.PAxis));
        }

        [Fact]
        public void A_well_without_height_calibration_is_refused()
        {
            IInventoryManagement inventory = container.Resolve<IInventoryManagement>();

            // No fake is given a height calibration, so the lookup for P96 well A1 is expected to
            // throw.
            Assert.Throws<UncalibratedLabwareException>(() => inventory.GetZHeightCalibration(new WellIdentifier { PlateId = "P96", PositionLabel = "A1" }));
        }
    }
}
