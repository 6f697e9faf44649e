/*
 * Builds the fixture shared by the partial InstrumentConfigurationTests class. A Unity container
 * with interception is given fakes for monitoring, robot, calibration data and plates, plus robot
 * constants and the service locator, and the configuration manager is then resolved from it. The
 * tests here check the call handler, saving calibrations from the robot position, plate
 * availability, service tasks, placing calibration labware on the worktable and the mandatory
 * calibration status. RobotState is static, so the assembly runs tests one at a time, and tests
 * reset the flags they set.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.InventoryManagement;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.Tests;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using Unity;
using Xunit;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using Plate = DraviTec.CoreEngine.ObjectModel.Worktable.Plate;
using Adapter = DraviTec.CoreEngine.ObjectModel.Worktable.Adapter;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.InstrumentConfiguration.Tests
{
    public partial class InstrumentConfigurationTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so every test gets its own container and
        /// fakes.
        /// </summary>
        private readonly IUnityContainer container = new UnityContainer();

        private readonly Fake<ICalibrationDataRepository> calibrationData = new Fake<ICalibrationDataRepository>();

        private readonly Fake<IPlateRepository> plates = new Fake<IPlateRepository>();

        /// <summary>
        /// One instrument object is returned by monitoring's Instrument property. Fakes compare
        /// against it by reference (args[0] == instrument), and tests set SerialNumber on it.
        /// </summary>
        private readonly Instrument instrument = new Instrument { Id = 3, InstrumentType = InstrumentType.QIAcubeHT };

        private readonly IInstrumentConfigurationManager configuration;

        private readonly Fake<IMonitoringManager> monitoring = new Fake<IMonitoringManager>();

        private readonly Fake<IRobotControlManager> robot = new Fake<IRobotControlManager>();

        /// <summary>
        /// Joins the engine parts as the bootstrapper does: the monitoring manager, the modules in
        /// the bootstrapper's order, the persistence module's repositories; the service locator
        /// over the container.
        /// </summary>
        public InstrumentConfigurationTests()
        {
            // The Interception extension is required for the policy that is added at the end of
            // the constructor.
            container.AddNewExtension<Interception>();
            // The fake's Instrument property getter returns the shared instrument.
            container.RegisterInstance<IMonitoringManager>(monitoring.With("Instrument", instrument).Object);
            container.RegisterInstance<IRobotControlManager>(robot.Object);
            new InstrumentConfigurationModule(container).Initialize();
            new InventoryManagementModule(container).Initialize();
            container.RegisterInstance<ICalibrationDataRepository>(calibrationData.Object);
            container.RegisterInstance<IPlateRepository>(plates.Object);
            // These values are used in the tests. Calibration divides by 80 and 100 steps per mm,
            // and the loss-of-steps test expects the far-end positions 400, 300, 150 and 3000.
            container.RegisterInstance<IRobotConstants>(new Fake<IRobotConstants>()
                .With("WorkTableStepsPerMM", new Dictionary<Axis, double> { { Axis.XAxis, 80 }, { Axis.YAxis, 100 } })
                .With("WorkTableSize", new Dictionary<Axis, double> { { Axis.XAxis, 400 }, { Axis.YAxis, 300 }, { Axis.ZAxis, 150 }, { Axis.PAxis, 3000 } }).Object);
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            // Only members tagged "InstrumentConfigurationCall" run through the recording handler;
            // the false argument makes the tag match case-sensitive.
            container.Configure<Interception>().AddPolicy("InstrumentConfigurationLog")
                .AddMatchingRule(new TagAttributeMatchingRule("InstrumentConfigurationCall", false))
                .AddCallHandler(handler);
            // The manager is resolved after the policy is added, so the manager the tests use is
            // built with the policy in place.
            configuration = container.Resolve<IInstrumentConfigurationManager>();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so handler is already set when
        /// AddCallHandler uses it, even though it is declared below.
        /// </summary>
        private readonly RecordingHandler handler = new RecordingHandler();

        [Fact]
        public void Calls_the_application_makes_go_through_the_instrument_configuration_call_handler()
        {
            plates.With("FillLabwareImage", new byte[] { 1 });

            Assert.Equal(new byte[] { 1 }, configuration.FillLabwareImage(FilterOption.Plate, "P96"));
            // PauseRun sets the static RobotState.IsPaused, which is shared across tests; it is
            // reset at the end of this test.
            configuration.PauseRun();

            // Exactly one entry: the tagged FillLabwareImage is recorded and PauseRun is not.
            Assert.Equal(new[] { "FillLabwareImage" }, handler.Calls);
            RobotState.IsPaused = false;
        }

        /// <summary>
        /// A call handler that notes the calls it runs around.
        /// </summary>
        private class RecordingHandler : ICallHandler
        {
            /// <summary>
            /// Method names, in the order the handler saw them.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            /// <summary>
            /// Required by ICallHandler and left at 0.
            /// </summary>
            public int Order { get; set; }

            public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
            {
                // The name is recorded before the call proceeds, so a call that throws is still
                // listed.
                Calls.Add(input.MethodBase.Name);
                // getNext() gives the next handler, or the target method at the end. Calling it
                // passes the call on; without this, the intercepted method would never run.
                return getNext()(input, getNext);
            }
        }

        [Fact]
        public void Saves_the_plate_calibration_where_the_robot_stands_and_reads_its_status()
        {
            PlateXYCalibration saved = null;
            // The status check is true only for the socket, plate and instrument id 7 of the last
            // saved calibration, so it can only turn true after the save.
            calibrationData.With("GetCalibratedInstrumentId", 7)
                .With("SaveOrUpdatePlateXYCalibration", (Func<object[], object>)(args => saved = (PlateXYCalibration)args[0]))
                .With("CheckPlateXYCalibrationStatus", (Func<object[], object>)(args => saved != null && (string)args[0] == saved.SocketName && (string)args[1] == saved.PlateId && (int)args[2] == 7));
            // Positions are in steps: 800 / 80 steps per mm gives 10 mm, and 1500 / 100 gives 15
            // mm, which are the PosX and PosY asserted below.
            RobotState.CurrentPositions[Axis.XAxis] = 800;
            RobotState.CurrentPositions[Axis.YAxis] = 1500;

            // Nothing has been saved yet, so the check is false.
            Assert.False(configuration.CheckPlateXYCalibrationStatus("B1", "P96"));
            configuration.SaveOrUpdatePlateXYCalibration("B1", "P96", "service");

            Assert.Equal(10, saved.PosX);
            Assert.Equal(15, saved.PosY);
            Assert.Equal("service", saved.UserId);
            Assert.True(configuration.CheckPlateXYCalibrationStatus("B1", "P96"));
        }

        [Fact]
        public void Lists_the_plates_for_the_labware_manager_with_their_availability()
        {
            var available = new Plate { PlateId = "P96", Name = "96 well plate" };
            available.AvailablePlateList.Add(new AvailablePlate { IsAvailable = true, Plate = available });
            var filter = new LabwareManagerFilterOption();
            // The fake answers only for the same filter object, compared by reference; any other
            // argument gets null. The second argument is ignored.
            plates.With("FillPlateForLabwareManager", (Func<object[], object>)(args => args[0] == filter ? new List<Plate> { available, new Plate { PlateId = "P24" } } : null));

            IList<Common.ObjectModel.Worktable.Plate> listed = configuration.GetAllPlateForLabwareManager(filter, false);

            Assert.Equal(new[] { "P96", "P24" }, new[] { listed[0].PlateId, listed[1].PlateId });
            // P96 carries an AvailablePlate with IsAvailable true. P24 has none and is expected to
            // show as unavailable.
            Assert.True(listed[0].IsAvailable);
            Assert.False(listed[1].IsAvailable);
        }

        [Fact]
        public void Schedules_and_acknowledges_a_service_task_of_the_instrument()
        {
            var schedule = new List<ScheduleServiceTask> { new ScheduleServiceTask() };
            ServiceTaskInfo acknowledged = null;
            // The schedule is returned only for the shared instrument reference. Assert.Same then
            // shows the list is passed back as the same object.
            calibrationData.With("GetScheduleServiceTask", (Func<object[], object>)(args => args[0] == instrument ? schedule : null))
                .With("SaveAcknowledge", (Func<object[], object>)(args => acknowledged = (ServiceTaskInfo)args[0]));
            var acknowledgement = new ServiceTaskInfo();

            Assert.Same(schedule, configuration.GetScheduleServiceTask(instrument));
            configuration.SaveAcknowledge(acknowledgement);

            Assert.Same(acknowledgement, acknowledged);
        }

        [Fact]
        public void The_labware_being_calibrated_goes_onto_its_socket_of_the_worktable_the_application_is_shown()
        {
            plates.With("GetPlateFromDB", new Plate { PlateId = "P96" });
            // Registered inside the test, after the constructor has resolved the manager.
            container.RegisterInstance<IAdapterRepository>(new Fake<IAdapterRepository>().With("GetAdapterFromDB", new Adapter { AdapterId = "AD1" }).Object);

            configuration.UpdateWorkTableWithCalibrationItem(new Common.ObjectModel.Calibration.CalibrationWorkList { SocketPosition = "B2", LabwareID = "P96", AdapterID = "AD1", IsPlate = true });

            Common.ObjectModel.Worktable.WorktableSetup worktable = configuration.GetWorktableSetupFromLastRun();
            // Socket B2 is expected to hold the adapter, with the plate sitting on the adapter
            // rather than directly in the socket.
            var adapter = (Common.ObjectModel.Worktable.Adapter)worktable.SocketB2.SocketContent;
            Assert.Equal("AD1", adapter.AdapterId);
            Assert.Equal("P96", ((Common.ObjectModel.Worktable.Plate)adapter.Plate).PlateId);
            // Sockets not named in the work list stay empty.
            Assert.Null(worktable.SocketB1.SocketContent);
        }

        [Fact]
        public void The_mandatory_calibrations_are_done_only_when_ejector_tip_offsets_and_volume_all_are()
        {
            // With writes to a dictionary by name, so a later With for the same member replaces
            // the earlier value.
            calibrationData.With("TipEjectorCalibrationStatus", true).With("TipOffsetCalibrationStatus", true).With("VolumeCalibrationStatus", false);
            Assert.False(configuration.GetMandatoryCalibrationStatus());

            // Only the volume flag changes; with all three true, the status turns true.
            calibrationData.With("VolumeCalibrationStatus", true);
            Assert.True(configuration.GetMandatoryCalibrationStatus());
        }
    }
}
