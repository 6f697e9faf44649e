namespace DraviTec.CoreEngine.Service.Tests
{
    using System.Linq;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.QIAcubeHT;
    using DraviTec.Common.ObjectModel.Worktable;
    using Xunit;

    /// <summary>
    /// The engine calls of the experiment wizard's plate selection, worktable and run pages, with
    /// the arguments the pages build, on the shipped database.
    /// </summary>
    [Collection("Engine")]
    public class WizardPlanningTests
    {
        private readonly RunningEngine engine;

        public WizardPlanningTests(RunningEngine engine)
        {
            this.engine = engine;
        }

        [Fact]
        public void TheKitsReagentsArePlannedInTheTroughsOfTheReagentBlockOnR1()
        {
            var calibration = this.engine.Open<ICoreEngineCalibrationProxy>("Calibration");
            calibration.SaveOrUpdateAdapterXYCalibration("R1", "RB", "service");

            // As PopulateAdapterCombinations asks: the socket by its name, SocketPosition.R1.
            AdapterCombination troughs = Assert.Single(this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement").GetAdapterTroughCombinationsForQIAcubeHT("R1"));

            Assert.Equal(4, troughs.Positions.Count);
            Assert.All(troughs.Positions, p => Assert.Equal("R1", p.AdapterName));
            Assert.All(troughs.Positions, p => Assert.Equal("RB", p.AdapterId));

            // A trough holds the most a shipped kit's reagent takes for 96 samples (wash buffer,
            // 800 µl each) above its dead volume.
            TroughPosition trough = troughs.Positions[0];
            Assert.True(trough.SupportedTrough.Capacity - trough.SupportedTrough.DeadVolume >= (QGVolume)(800 * 96));
            Assert.True(calibration.CheckAdapterXYCalibrationStatus("R1", "RB"));
        }

        [Fact]
        public void ThePlateSelectionPageGetsThePlatesWithTheWellsOfTheirLayout()
        {
            // As the plate selection page's filter is on activation.
            var filter = new LabwareManagerFilterOption { CategoryId = -1, ManufacturerId = -1, SocketName = string.Empty, InstrumentId = -1 };

            Plate plate = this.engine.Open<ICoreEngineLabwareManagementProxy>("LabwareManagement").GetAllPlateForLabwareManager(filter, false).Single(p => p.PlateId == "P96");

            Assert.Equal(96, plate.Wells.Count);
            Assert.Equal((QGVolume)200, plate.Wells.Min(w => w.Capacity));
            Well b3 = plate.Wells.Single(w => w.Position.Label == "B03");
            Assert.Equal(new[] { 2, 3 }, new[] { b3.Position.Row, b3.Position.Column });
        }

        [Fact]
        public void TheRunReportFindsTheServiceTasksItListsByTheirIds()
        {
            // As the application sends the settings' defaults (AdvancedSettingsService), and the
            // run page asks for the tasks when the run starts (SaveExperimentRunDetails).
            var maintenance = this.engine.Open<ICoreEngineMaintenanceProxy>("Maintenance");
            maintenance.FillMaintenanceSetting(new MaintenanceSetting { HEPAFilterMaxTime = 6, PipettorHeadMaxTime = 12, VacuumFilterMaxTime = 6, PinchValveMaxTime = 12, PinchValveUsageLimit = 5000, PipettorHeadUsageLimit = 300000 });
            try
            {
                var tasks = maintenance.GetListOfAcknowledgeDetails(this.engine.Open<ICoreEngineRobotAccessProxy>("RobotAccess").FetchConnectedInstrument());

                // The pipettor head, pinch valve, vacuum filter and HEPA filter tasks.
                Assert.All(new[] { 7003, 7017, 7015, 7025 }, id => Assert.True(tasks.Single(t => t.Id == id).ScheduledDueDate.HasValue));
            }
            finally
            {
                maintenance.FillMaintenanceSetting(null);
            }
        }
    }
}
