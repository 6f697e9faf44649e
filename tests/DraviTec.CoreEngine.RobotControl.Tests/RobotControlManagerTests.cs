/*
 * Runs RobotControlManager against static RobotState and the global ServiceLocator. xUnit builds a
 * new instance of this class for each test, so the constructor resets both. It also registers the
 * monitoring manager, the robot constants and the inventory in a fresh Unity container, then
 * initializes the module. Most tests first call Connect, which scans the port and homes the robot.
 * The tests then check positions in steps (10 per mm), vacuum state, and that stopped or failed
 * vacuum waits switch the lid-open check back on.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using Tip = DraviTec.Common.ObjectModel.Worktable.Tip;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Microsoft.Practices.Unity.InterceptionExtension;
using Unity;
using Xunit;
using VacuumConstants = DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO.Vacuum;

namespace DraviTec.CoreEngine.RobotControl.Tests
{
    /// <summary>
    /// RobotControlManager as RobotControlModule registers it, in simulation, so that it talks to
    /// the RobotSimulator. The robot constants and the inventory are test doubles (10 steps per mm).
    /// </summary>
    public class RobotControlManagerTests
    {
        private readonly IUnityContainer container = new UnityContainer();

        /// <summary>
        /// Starts in EngineInitialized, the state InitializeRobot accepts. One test changes it to
        /// show that another state is refused.
        /// </summary>
        private readonly Instrument instrument = new Instrument { InstrumentType = InstrumentType.QIAcubeHT, InstrumentState = InstrumentState.EngineInitialized };

        private readonly Fake<IMonitoringManager> monitoring = new Fake<IMonitoringManager>();

        public RobotControlManagerTests()
        {
            // The service locator is global, so each test points it at its own container.
            ServiceLocator.SetLocatorProvider(() => new ContainerLocator(this.container));
            this.container.RegisterInstance(this.monitoring.With("Instrument", this.instrument).Object);
            this.container.RegisterInstance(Constants());
            // GetDistanceForSteps is given as a function of the call's arguments: steps / 10.0, so
            // 200 steps gives 20.0 mm.
            this.container.RegisterInstance(new Fake<IInventoryManagement>().With("GetDistanceForSteps", (Func<object[], object>)(a => (int)a[0] / 10.0)).Object);
            this.container.AddNewExtension<Interception>();

            // RobotState is static and shared across tests, so each field the tests read is reset
            // here before the module is initialized.
            RobotState.IsSimulation = true;
            RobotState.IsInitialized = false;
            RobotState.CurrentPositions.Clear();
            RobotState.CurrentSpeeds.Clear();
            RobotState.CurrentDistancePerSec.Clear();
            RobotState.SlaveAxisParameters.Clear();
            RobotState.CurrentPinchPosition = PinchValvePosition.Home;

            new RobotControlModule(this.container).Initialize();
        }

        private IRobotControlManager Manager
        {
            get { return this.container.Resolve<IRobotControlManager>(); }
        }

        [Fact]
        public void ScanUsbPortConnectsToTheSimulatorAndInitializeRobotHomesAllAxes()
        {
            bool isUsbConnection;
            this.Manager.ScanUsbPort(out isUsbConnection);
            Assert.Equal(ConnectionState.Connected, RobotState.ConnectionState);

            this.Manager.InitializeRobot();

            Assert.True(RobotState.IsInitialized);
            // Homing leaves every axis at step 0.
            Assert.Equal(0, RobotState.CurrentPositions[Axis.XAxis]);
            Assert.Equal(0, RobotState.CurrentPositions[Axis.ZAxis]);
        }

        [Fact]
        public void SilentInitializeRobotRefusesAnInstrumentOfAnotherTypeThanConfigured()
        {
            var manager = new RobotControlManager(this.container);
            // The manager is built directly and given a monitoring manager that reports a TalriTro
            // instrument.
            manager.MonitoringManager = new Fake<IMonitoringManager>().With("Instrument", new Instrument { InstrumentType = InstrumentType.TalriTro }).Object;

            Assert.Throws<WrongInstrumentException>(() => manager.SilentInitializeRobot("ScanUsbFake0"));
        }

        [Fact]
        public void InitializeRobotRefusesAnInstrumentInAnotherState()
        {
            // Ready is not EngineInitialized, so initialization is refused.
            this.instrument.InstrumentState = InstrumentState.Ready;

            Assert.Throws<NoInstrumentConnectedException>(() => this.Manager.InitializeRobot());
        }

        [Fact]
        public void MoveAllAxesToHomeBringsMovedAxesBackToZero()
        {
            this.Connect();
            this.Manager.MoveAxisToPosition(Axis.XAxis, 20, 0, true);
            this.Manager.MoveAxisToPosition(Axis.ZAxis, 5, 0, true);
            // 20 mm × 10 steps per mm = 200 steps.
            Assert.Equal(200, RobotState.CurrentPositions[Axis.XAxis]);

            this.Manager.MoveAllAxesToHome(false, false, true);

            Assert.Equal(0, RobotState.CurrentPositions[Axis.XAxis]);
            Assert.Equal(0, RobotState.CurrentPositions[Axis.ZAxis]);
        }

        [Fact]
        public void MoveOnAxisAddsTheDistanceWithinTheWorktableAndGoPinchPositionGoesToTheSocket()
        {
            this.Connect();

            this.Manager.MoveOnAxis(Axis.YAxis, 5, 0, true);
            this.Manager.MoveOnAxis(Axis.YAxis, 5, 0, true);
            // MoveOnAxis is relative: 5 mm + 5 mm = 10 mm = 100 steps.
            Assert.Equal(100, RobotState.CurrentPositions[Axis.YAxis]);

            // The worktable is 300 mm in Y, so the move stops at its end.
            this.Manager.MoveOnAxis(Axis.YAxis, 400, 0, true);
            // From 10 mm, another 400 mm would reach 410 mm. The move is held at the 300 mm table
            // size, which is 3000 steps.
            Assert.Equal(3000, RobotState.CurrentPositions[Axis.YAxis]);

            this.Manager.GoPinchPosition(new Position { PosX = 12, PosY = 3 });
            // GoPinchPosition is absolute: PosX 12 → 120 steps and PosY 3 → 30 steps, whatever the
            // earlier Y position.
            Assert.Equal(120, RobotState.CurrentPositions[Axis.XAxis]);
            Assert.Equal(30, RobotState.CurrentPositions[Axis.YAxis]);
        }

        [Fact]
        public void DiscardTipEmptiesTheTipHeadAndLeavesThePistonAtZero()
        {
            this.Connect();
            this.Manager.CurrentTip = new Tip { Capacity = 200 };
            this.Manager.MovePAxisToPosition(400, 0, true);

            this.Manager.DiscardTip();

            // After discarding, the current tip's capacity is expected to be -1 and the piston to
            // be back at 0.
            Assert.Equal(-1, this.Manager.CurrentTip.Capacity);
            Assert.Equal(0, RobotState.CurrentPositions[Axis.PAxis]);
        }

        [Fact]
        public void VacuumIsSwitchedOnAndOffAndItsStatusFollows()
        {
            this.Connect();
            double setPressure, monitoredPressure, pumpPowerPercent;
            bool pumpState, valveState, vacuumStatus, bottleState;

            Assert.True(this.Manager.SwitchVacuum(true, 40, true));
            this.Manager.GetVacuumStatus(out setPressure, out monitoredPressure, out pumpPowerPercent, out pumpState, out valveState, out vacuumStatus, out bottleState);
            // In simulation the monitored pressure follows the set pressure of 40.
            Assert.Equal(40, monitoredPressure);
            Assert.True(RobotState.VacuumOn);

            Assert.True(this.Manager.SwitchVacuum(false, 0, false));
            this.Manager.GetVacuumStatus(out setPressure, out monitoredPressure, out pumpPowerPercent, out pumpState, out valveState, out vacuumStatus, out bottleState);
            Assert.Equal(0, monitoredPressure);
            Assert.False(RobotState.VacuumOn);
        }

        [Fact]
        public void MovePinchValveToPositionKeepsTheValvePosition()
        {
            this.Connect();

            this.Manager.MovePinchValveToPosition(PinchValvePosition.WasteOpen);

            Assert.Equal(PinchValvePosition.WasteOpen, RobotState.CurrentPinchPosition);
        }

        [Fact]
        public void DoLevelDetectionReportsTheHeightTheLevelSensorStoppedAt()
        {
            this.Connect();
            bool isValid;

            double level = this.Manager.DoLevelDetection(new LevelSensingOptions { ResetAtTubeTop = true }, 20, 60, out isValid);

            Assert.True(isValid);
            // The reported level is 20, the first of the two heights passed.
            Assert.Equal(20, level);
        }

        [Fact]
        public void MovingAnAxisWithNoStoredPositionFails()
        {
            this.Connect();

            // Slave2A is not among the axes the constants define, so no position is stored for it
            // and the position lookup throws.
            Assert.Throws<KeyNotFoundException>(() => this.Manager.MoveOnAxis(Axis.Slave2A, 5, 0, true));
        }

        [Fact]
        public void MoveToSafetyPositionWithZLoweredTravelsADistanceWithinTheLimit()
        {
            this.Connect();
            // X is at 20 mm (200 steps) and Z is lowered 5 mm.
            this.Manager.MoveAxisToPosition(Axis.XAxis, 20, 0, true);
            this.Manager.MoveAxisToPosition(Axis.ZAxis, 5, 0, true);

            // The sleep position is 10 mm further in X, within the 20 mm allowed with Z down.
            this.Manager.MoveToSafetyPosition();

            // The sleep position X of 30 mm is 10 mm away, within MaxXMovementWithZDown of 20. X
            // ends at 30 mm = 300 steps.
            Assert.Equal(300, RobotState.CurrentPositions[Axis.XAxis]);
        }

        [Fact]
        public void MoveToSafetyPositionOfAnSP96RestoresTheZAxisStepPeriods()
        {
            this.Connect();
            // The type is changed after connecting, so only the safety move takes the SP96 path.
            this.instrument.InstrumentType = InstrumentType.SP96;
            var sent = new List<object[]>();
            // Registers a serial link under the name "RobotSimulator" that records the arguments
            // of each SendParameters call. A new manager is built so that it uses this link.
            this.container.RegisterInstance<ISerialCommunication>("RobotSimulator", new Fake<ISerialCommunication>().With("SendParameters", (Func<object[], object>)(a => { sent.Add(a); return null; })).Object);

            new RobotControlManager(this.container).MoveToSafetyPosition();

            RobotParameters z = RobotState.SlaveAxisParameters[Axis.ZAxis];
            // Z gets the fast speed, then the extended parameters for its move, then its own back.
            Assert.Equal(new object[] { Axis.ZAxis, z.MinStepPeriod, z.MaxStepPeriod, z.DelayRamp, z.HoldingPower }, sent.FindAll(a => (Axis)a[0] == Axis.ZAxis)[2]);
        }

        [Fact]
        public void AStoppedVacuumWaitSwitchesTheLidOpenCheckBackOn()
        {
            this.Connect();
            double maxPumpPower, minPumpPower;
            this.Manager.SwitchVacuum(true, 40, true);
            // The stop is requested while the vacuum is on, so the wait ends with
            // UserStoppedVacuumException.
            RobotState.IsStopVacuumRequested = true;

            Assert.Throws<UserStoppedVacuumException>(() => this.Manager.WaitForVacuum(40, 5, 1000, out maxPumpPower, out minPumpPower));
            Assert.True(RobotState.EnableLidOpenCheck);
        }

        [Fact]
        public void AVacuumStableTestStoppedInItsStartDelaySwitchesTheVacuumOffAndTheLidOpenCheckBackOn()
        {
            this.Connect();
            double maxPumpPower, minPumpPower, averagePumpEffort;
            // Requested before the call, so the test stops during its start delay. The finally
            // block clears the static flag for later tests.
            RobotState.IsStopTestRequested = true;

            try
            {
                Assert.False(this.Manager.VacuumStableTest(40, 40, 5, 100, 5, 50, 1000, out maxPumpPower, out minPumpPower, out averagePumpEffort));
            }
            finally
            {
                RobotState.IsStopTestRequested = false;
            }

            Assert.False(RobotState.VacuumOn);
            Assert.True(RobotState.EnableLidOpenCheck);
        }

        [Fact]
        public void AStableVacuumWaitStoppedWhileMeasuringSwitchesTheLidOpenCheckBackOn()
        {
            this.Connect();
            double maximumPressure, minimumPressure, averagePumpPower, maximumPumpPower, minimumPumpPower;
            // A 10 ms check interval lets the measurement loop run and notice the stop request
            // soon.
            RobotState.RobotConstants.Vacuum.StableTestCheckInterval = 10;
            this.Manager.SwitchVacuum(true, 40, true);
            // Switched off first, so the assertion below shows that the wait turned the check back
            // on.
            RobotState.EnableLidOpenCheck = false;
            RobotState.IsStopTestRequested = true;

            try
            {
                Assert.Equal(-1, this.Manager.WaitForStableVacuumOverDuration(40, 5, 50, 1000, out maximumPressure, out minimumPressure, out averagePumpPower, out maximumPumpPower, out minimumPumpPower));
            }
            finally
            {
                RobotState.IsStopTestRequested = false;
            }

            Assert.True(RobotState.EnableLidOpenCheck);
        }

        [Fact]
        public void AStableDurationLongerThanTheTimeoutFailsTheStableVacuumWaitAndSwitchesTheLidOpenCheckBackOn()
        {
            this.Connect();
            double maximumPressure, minimumPressure, averagePumpPower, maximumPumpPower, minimumPumpPower;
            this.Manager.SwitchVacuum(true, 40, true);
            RobotState.EnableLidOpenCheck = false;

            // A stable duration of 2000 ms cannot fit in the 1000 ms timeout, so the wait returns
            // -1.
            Assert.Equal(-1, this.Manager.WaitForStableVacuumOverDuration(40, 5, 2000, 1000, out maximumPressure, out minimumPressure, out averagePumpPower, out maximumPumpPower, out minimumPumpPower));
            Assert.True(RobotState.EnableLidOpenCheck);
        }

        [Fact]
        public void SilentInitializeRobotOfAnotherInstrumentTypeLeavesTheLidOpenCheckOn()
        {
            var manager = new RobotControlManager(this.container);
            manager.MonitoringManager = new Fake<IMonitoringManager>().With("Instrument", new Instrument { InstrumentType = InstrumentType.TalriTro }).Object;
            // Set before the call, to show that the refused initialization does not switch the
            // check off.
            RobotState.EnableLidOpenCheck = true;

            Assert.Throws<WrongInstrumentException>(() => manager.SilentInitializeRobot("ScanUsbFake0"));
            Assert.True(RobotState.EnableLidOpenCheck);
        }

        /// <summary>
        /// Every one of the X, Y, Z and P axes gets the same power bytes and speed set. Steps per
        /// mm is 10 in X, Y and Z. The table is 500 × 300 × 100 mm, with 1000 for P. Vacuum state
        /// is read once.
        /// </summary>
        private static IRobotConstants Constants()
        {
            var axes = new[] { Axis.XAxis, Axis.YAxis, Axis.ZAxis, Axis.PAxis };
            var bytes = new Dictionary<Axis, byte>();
            var speeds = new Dictionary<Axis, SystemSpeed>();
            foreach (Axis axis in axes)
            {
                bytes[axis] = 50;
                speeds[axis] = new SystemSpeed { MovePower = 50, MinStepPeriod = 10, MaxStepPeriod = 100, DelayRamp = 20, InertiaTime = 5, SpeedFactor = 1 };
            }

            return new Fake<IRobotConstants>()
                .With("HoldPower", bytes).With("RecoveryDelay", bytes).With("DefaultSpeedFactor", bytes).With("HomePower", bytes).With("HomeSpeed", bytes)
                .With("SpeedFast", speeds).With("SpeedSlow", speeds).With("SpeedHome", speeds).With("SpeedVerySlow", speeds).With("SpeedTipPickup", speeds).With("SpeedAntiDrip", speeds)
                .With("WorkTableStepsPerMM", new Dictionary<Axis, double> { { Axis.XAxis, 10 }, { Axis.YAxis, 10 }, { Axis.ZAxis, 10 } })
                .With("WorkTableSize", new Dictionary<Axis, double> { { Axis.XAxis, 500 }, { Axis.YAxis, 300 }, { Axis.ZAxis, 100 }, { Axis.PAxis, 1000 } })
                .With("AxisStepMode", new Dictionary<GlobalAxis, StepModeChoice>())
                .With("WorkTableSleepPositionX", 30.0).With("MaxXMovementWithZDown", 20.0).With("MaxYMovementWithZDown", 20.0)
                .With("EjectorLocationDefaultX", 400.0).With("EjectorLocationDefaultY", 10.0).With("EjectorLocationDefaultZ", 30.0).With("SafePositionX", 450.0)
                .With("Vacuum", new VacuumConstants { StateReadAttempts = 1 })
                .Object;
        }

        /// <summary>
        /// Connects to the simulator and homes all axes, the state most tests start from.
        /// </summary>
        private void Connect()
        {
            bool isUsbConnection;
            this.Manager.ScanUsbPort(out isUsbConnection);
            this.Manager.InitializeRobot();
        }
    }
}
