/*
 * Checks the inventory services on fakes registered in the shared Unity container. It covers three
 * cases: a detected liquid level turned into a well volume through the container spec's volume
 * profile and the plate Z calibration; a carriage failure that marks and reports the liquids of
 * the filter and output sockets; and a calibrated instrument exported and imported again. Each
 * test first gives the fakes their answers with With, keyed by the called method's name. It then
 * resolves IRuntimeInventory or IInventoryManagement, so the services see those answers, and
 * checks the objects it built itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.Tests;
using Unity;
using Xunit;
using CommonCalibration = DraviTec.Common.ObjectModel.Calibration;
using EO = DraviTec.CoreEngine.ObjectModel.Worktable;

namespace DraviTec.CoreEngine.InventoryManagement.Tests
{
    public partial class InventoryTests
    {
        [Fact]
        public void A_detected_liquid_level_becomes_the_volume_of_the_well_through_its_volume_profile()
        {
            // The volume profile gives volume percent against height percent; 40 mm is the liquid
            // height at 100 %, where the well holds its 200 µl.
            var spec = new EO.LiquidContainerSpec { Capacity = 200, AbsHeightAt100Percent = 40 };
            spec.VolumeProfileBaseList.Add(new EO.VolumeProfileBase { HeightPercent = 100, VolumePercent = 100 });
            spec.VolumeProfileBaseList.Add(new EO.VolumeProfileBase { HeightPercent = 20, VolumePercent = 10 });
            container.RegisterInstance<IPlateRepository>(new Fake<IPlateRepository>().With("GetLiquidContainerSpec", spec).Object);
            // PosZ 100 is the well bottom the levels are measured against: a height is 100 minus
            // the level, so 96 gives 4 mm and 70 gives 30 mm.
            calibrationData.With("GetCurrentPlateZCalibration", new PlateZCalibration { PosZ = 100 });
            var plate = new Plate { PlateId = "P96" };
            var well = new Well { Position = new Position { Label = "A1" } };
            plate.Wells.Add(well);
            var worktable = new WorktableSetup();
            worktable.SocketB1.SocketContent = plate;
            IRuntimeInventory runtime = container.Resolve<IRuntimeInventory>();
            // The setup is handed over first, since the well identifier below must resolve to a
            // well on it by socket B1, plate P96 and label A1.
            runtime.UpdateWorktableSetup(worktable);
            var wellIdentifier = new WellIdentifier { SocketName = "B1", PlateId = "P96", PositionLabel = "A1" };

            // 4 mm of liquid above the bottom at 100: 10 % of the height, half way to the first
            // point of the profile (20 % high, 10 % full): 5 % of 200 µl.
            runtime.UpdateLiquidLevel(96, wellIdentifier);
            Assert.Equal(10, well.Liquid.Volume.Value, 6);

            // 30 mm: 75 % high, between the profile's points 20/10 and 100/100.
            runtime.UpdateLiquidLevel(70, wellIdentifier);
            // 75 − 20 = 55 % of height past the first point, at 90 % volume per 80 % height: 10 +
            // 61.875 = 71.875 %, doubled for 200 µl, 143.75 µl.
            Assert.Equal(2 * (10 + (55 * 90 / 80.0)), well.Liquid.Volume.Value, 6);
            // The liquid set on the well is the same object as the one entry of the inventory's
            // LiquidMap.
            Assert.Same(well.Liquid, container.Resolve<IInventoryManagement>().Inventory.LiquidMap.Single().Value);

            // A level at or below the bottom leaves no liquid.
            runtime.UpdateLiquidLevel(101, wellIdentifier);
            Assert.Equal(0, well.Liquid.Volume.Value);
        }

        [Fact]
        public void A_carriage_failure_marks_and_reports_the_liquids_of_the_filter_and_output_plates_only()
        {
            // Each plate has one filled well, A1, whose liquid ID is the plate ID followed by -A1,
            // and an empty well A2, so each socket has exactly one liquid to report.
            Func<string, Plate> plateWithSample = id =>
            {
                var plate = new Plate { PlateId = id };
                plate.Wells.Add(new Well { Position = new Position { Label = "A1" }, Liquid = new Liquid { LiquidID = id + "-A1" } });
                plate.Wells.Add(new Well { Position = new Position { Label = "A2" } });
                return plate;
            };
            var worktable = new WorktableSetup();
            worktable.SocketB1.SocketType = SocketType.Filter;
            worktable.SocketB1.SocketContent = plateWithSample("FILTER");
            worktable.SocketB2.SocketType = SocketType.OutputPlate;
            worktable.SocketB2.SocketContent = plateWithSample("ELUTION");
            worktable.SocketB3.SocketType = SocketType.InputPlate;
            worktable.SocketB3.SocketContent = plateWithSample("INPUT");
            IRuntimeInventory runtime = container.Resolve<IRuntimeInventory>();
            runtime.UpdateWorktableSetup(worktable);
            var reported = new List<LiquidInformation>();
            // The fake monitoring records the LiquidInformation passed to each ReportLiquidState
            // call, in call order.
            monitoring.With("ReportLiquidState", (Func<object[], object>)(args => { reported.Add((LiquidInformation)args[0]); return null; }));
            var usersChoice = new StatusMessage();

            // The status message is the answer the user gave; it ends up on the notification of
            // the marked liquid, as checked below for the filter's liquid.
            runtime.UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(LiquidState.Spilt, new VacuumNotReleaseException(), usersChoice);

            // One report per socket, filter before output, each with a single well: the empty A2
            // wells and the input plate at B3 give none.
            Assert.Equal(new[] { "B1", "B2" }, reported.Select(r => r.WellIdentifierList.Single().SocketName));
            Assert.All(reported, r => Assert.Equal(LiquidState.Spilt, r.Liquid.State));
            Notification notification = reported[0].Liquid.NotificationList.Single();
            Assert.Same(usersChoice, notification.StatusMessage);
            // The notification keeps the exception's type name, not the exception object.
            Assert.Equal("VacuumNotReleaseException", notification.ExceptionLiquidPair.Exception);
            Assert.Equal("FILTER-A1", notification.ExceptionLiquidPair.LiquidId);
            Assert.NotEqual(LiquidState.Spilt, ((Plate)worktable.SocketB3.SocketContent).Wells[0].Liquid.State);
        }

        [Fact]
        public void Exports_the_calibration_set_and_imports_it_back_for_the_connected_instrument()
        {
            var stored = new CalibratedInstrument { Id = 9, PipettorHeadId = "PH-1", InstrumentSerialNumber = new InstrumentSerialNumber { SerialNumber = "QHT-1" } };
            var volumeCalibration = new VolumeCalibration { CalibratedInstrument = stored };
            volumeCalibration.VolumeCalibrationValues.Add(new VolumeCalibrationValue { TargetVolume = 50, PValue = 512 });
            stored.VolumeCalibrationList.Add(volumeCalibration);
            stored.AdapterXYCalibrationList.Add(new AdapterXYCalibration { SocketName = "B2", AdapterId = "AD1", PosX = 12.5, PosY = 40 });
            var adapter = new EO.Adapter { AdapterId = "AD1" };
            CalibratedInstrument imported = null;
            // The latest calibration is found only for the test class's own instrument, compared
            // by reference; the adapter lookup knows only AD1, and the save call hands its
            // argument to imported.
            calibrationData.With("GetLatestCalibratedInstrument", (Func<object[], object>)(args => args[0] == instrument ? stored : null))
                .With("GetCalibratedInstrument", stored)
                .With("GetAdapterDetails", (Func<object[], object>)(args => (string)args[0] == "AD1" ? adapter : null))
                .With("SaveOrUpdateCalibratedInstrument", (Func<object[], object>)(args => imported = (CalibratedInstrument)args[0]));
            IInventoryManagement inventory = container.Resolve<IInventoryManagement>();

            // Volume calibration alone leaves the labware out; with the labware it goes along.
            Assert.Empty(inventory.ExportCalibratedData(false, false).AdapterXYCalibrationList);
            CommonCalibration.CalibratedInstrument exported = inventory.ExportCalibratedData(true, true);
            Assert.Equal("QHT-1", exported.InstrumentSerialNumber.SerialNumber);
            Assert.Equal(512, exported.VolumeCalibrationList.Single().VolumeCalibrationValues.Single().PValue);
            CommonCalibration.AdapterXYCalibration adapterCalibration = exported.AdapterXYCalibrationList.Single();
            // The common model calls the socket SocketId where the engine model has SocketName.
            Assert.Equal(new object[] { "B2", "AD1", 12.5 }, new object[] { adapterCalibration.SocketId, adapterCalibration.AdapterId, adapterCalibration.PosX });

            Assert.True(inventory.ImportCalibratedData(exported, true, true));

            // Id 9 comes from the stored record and survives the round trip.
            Assert.Equal(9, imported.Id);
            AdapterXYCalibration importedAdapter = imported.AdapterXYCalibrationList.Single();
            // The imported adapter calibration is bound to the adapter that GetAdapterDetails
            // returns for AD1, and to the stored calibrated instrument the fake gives out.
            Assert.Same(adapter, importedAdapter.Adapter);
            Assert.Same(stored, importedAdapter.CalibratedInstrument);
            Assert.Equal(40, importedAdapter.PosY);
            Assert.Equal(50, imported.VolumeCalibrationList.Single().VolumeCalibrationValues.Single().TargetVolume);
        }
    }
}
