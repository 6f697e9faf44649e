/*
 * Builds a Unity container in which the real robot control, liquid handling and run processing
 * modules run on top of Fake doubles, resets the static RobotState into simulation, and
 * initializes the robot, so that tests can execute scripts from end to end. The fakes add what the
 * modules report to Progress, VolumeChanges and States. Well positions come from the wells table:
 * x is 50 times the well's place in it, and y is 20. The runtime inventory finds BUF at any
 * volume, but finds the other liquids only when asked for a volume of zero or less.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.LiquidHandling;
using DraviTec.CoreEngine.RobotControl;
using Microsoft.Practices.Unity.InterceptionExtension;
using Unity;
using EOTip = DraviTec.CoreEngine.ObjectModel.Worktable.Tip;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace DraviTec.CoreEngine.RunProcessing.Tests
{
    /// <summary>
    /// The engine as its modules join it for a run, in simulation: the robot control talks to the
    /// RobotSimulator. The monitoring, the robot constants and the inventories are test doubles
    /// (10 steps per mm); the liquids BUF, S1 and S2 and the tips each sit in a well of their own,
    /// and only BUF holds liquid before the run.
    /// </summary>
    public class SimulatedEngine
    {
        /// <summary>
        /// Two transfers of 20 µl of BUF (5 µl over-aspirated, a new 200 µl tip each) to S1 and S2.
        /// </summary>
        public const string Script =
            "!AddBuffer\n" +
            "TransferLiquid;1;BUF;S1;20;200;5;0;1;1;2;\n" +
            "TransferLiquid;2;BUF;S2;20;200;5;0;1;1;2;\n";

        /// <summary>
        /// Tests resolve IRunProcessing from this container.
        /// </summary>
        public readonly IUnityContainer Container = new UnityContainer();

        /// <summary>
        /// The monitoring fake's Instrument property returns this object.
        /// </summary>
        public readonly Instrument Instrument = new Instrument { InstrumentType = InstrumentType.QIAcubeHT, InstrumentState = InstrumentState.EngineInitialized };

        /// <summary>
        /// Kept as a Fake, not as its proxy, so tests can still add hooks after construction; the
        /// registered proxy reads the same dictionary on every call.
        /// </summary>
        public readonly Fake<IMonitoringManager> Monitoring = new Fake<IMonitoringManager>();

        /// <summary>
        /// The task states reported, one entry per report: "status:progress" of each task.
        /// </summary>
        public readonly List<string> Progress = new List<string>();

        /// <summary>
        /// The volume changes of the runtime inventory, as well name and volume.
        /// </summary>
        public readonly List<string> VolumeChanges = new List<string>();

        /// <summary>
        /// The instrument states reported.
        /// </summary>
        public readonly List<InstrumentState> States = new List<InstrumentState>();

        /// <summary>
        /// Index uses each well's place in this dictionary's enumeration, which here follows the
        /// listing: TIP 1, BUF 2, S1 3, S2 4, so S1 lies at x = 150.
        /// </summary>
        private readonly Dictionary<string, WellIdentifier> wells = new Dictionary<string, WellIdentifier>
        {
            { "TIP", new WellIdentifier { SocketName = "A1", PositionLabel = "1" } },
            { "BUF", new WellIdentifier { SocketName = "R1", PositionLabel = "1" } },
            { "S1", new WellIdentifier { SocketName = "B1", PositionLabel = "A1" } },
            { "S2", new WellIdentifier { SocketName = "B1", PositionLabel = "B1" } },
        };

        public SimulatedEngine()
        {
            // The locator provider is process-wide, so each new engine points it at its own
            // container.
            ServiceLocator.SetLocatorProvider(() => new ContainerLocator(this.Container));
            Func<object[], object> reportProgress = a =>
            {
                // All tasks go into one entry, so a single task gives entries such as
                // "Started:50".
                this.Progress.Add(string.Join(",", ((List<Task>)a[0]).Select(t => t.TaskStatus + ":" + t.Progress)));
                return null;
            };
            this.Container.RegisterInstance(this.Monitoring.With("Instrument", this.Instrument).With("ReportTaskProgressStatus", reportProgress)
                .With("SetAndReportInstrumentState", (Func<object[], object>)(a => { this.States.Add((InstrumentState)a[0]); return null; })).Object);
            this.Container.RegisterInstance(Constants());
            this.Container.RegisterInstance(new Fake<IInventoryManagement>()
                .With("GetDistanceForSteps", (Func<object[], object>)(a => (int)a[0] / 10.0))
                .With("GetPositionForWellIdentifier", (Func<object[], object>)(a => new Position2D { XPosition = this.Index((WellIdentifier)a[0]) * 50, YPosition = 20 }))
                .With("GetTipFromTipCapacity", (Func<object[], object>)(a => new EOTip { Capacity = ((QGVolume)a[0]).Value }))
                .Object);
            this.Container.RegisterInstance(new Fake<IRuntimeInventory>()
                .With("GetCleanTipPosition", this.wells["TIP"])
                .With("GetWellIdentifierForLiquidWithVolume", (Func<object[], object>)(a => ((Liquid)a[0]).LiquidID == "BUF" || ((QGVolume)a[1]).Value <= 0
                    ? new Dictionary<WellIdentifier, QGVolume> { { this.wells[((Liquid)a[0]).LiquidID], (QGVolume)a[1] } }
                    : new Dictionary<WellIdentifier, QGVolume>()))
                .With("UpdateLiquidVolumeDelta", (Func<object[], object>)(a => { this.VolumeChanges.Add(this.Name((WellIdentifier)a[1]) + ((QGVolume)a[0]).Value); return null; }))
                .Object);
            this.Container.AddNewExtension<Interception>();

            // RobotState is static and outlives each test, so it is reset here before the modules
            // use it.
            RobotState.IsSimulation = true;
            RobotState.IsInitialized = false;
            RobotState.IsStopRequested = false;
            RobotState.IsPaused = false;
            RobotState.CurrentPositions.Clear();
            RobotState.CurrentSpeeds.Clear();
            RobotState.CurrentDistancePerSec.Clear();
            RobotState.SlaveAxisParameters.Clear();

            new RobotControlModule(this.Container).Initialize();
            new LiquidHandlingModule(this.Container).Initialize();
            new RunProcessingModule(this.Container).Initialize();

            bool isUsbConnection;
            IRobotControlManager robot = this.Container.Resolve<IRobotControlManager>();
            // The out value is not used.
            robot.ScanUsbPort(out isUsbConnection);
            robot.InitializeRobot();
            // Drops the states reported during initialization, so tests see only what a run
            // reports.
            this.States.Clear();
        }

        /// <summary>
        /// A run configuration with the script and its one task, AddBuffer, of commands 1 and 2.
        /// </summary>
        public static RunConfiguration RunConfiguration(string script)
        {
            // The test of a full run checks that this remaining time drops to 0 when the task
            // completes.
            var task = new Task { TaskId = 1, TaskName = "AddBuffer", RemainingTime = 6 };
            // The keys are the command ids 1 and 2 that the script's TransferLiquid lines carry.
            task.CommandIdList.Add(1, 3);
            task.CommandIdList.Add(2, 3);
            var runConfiguration = new RunConfiguration { Runscript = new Runscript { ScriptName = "Run.txt", Script = script } };
            runConfiguration.TaskList.Add(task);
            return runConfiguration;
        }

        private static IRobotConstants Constants()
        {
            // PAxis gets power and speed entries but no steps-per-mm entry.
            var axes = new[] { Axis.XAxis, Axis.YAxis, Axis.ZAxis, Axis.PAxis };
            var bytes = new Dictionary<Axis, byte>();
            var speeds = new Dictionary<Axis, SystemSpeed>();
            foreach (Axis axis in axes)
            {
                bytes[axis] = 50;
                speeds[axis] = new SystemSpeed { MovePower = 50, MinStepPeriod = 10, MaxStepPeriod = 100, DelayRamp = 20, InertiaTime = 5, SpeedFactor = 1 };
            }

            // All the byte tables share one dictionary, and all the speed tables share another.
            return new Fake<IRobotConstants>()
                .With("HoldPower", bytes).With("RecoveryDelay", bytes).With("DefaultSpeedFactor", bytes).With("HomePower", bytes).With("HomeSpeed", bytes)
                .With("SpeedFast", speeds).With("SpeedSlow", speeds).With("SpeedHome", speeds).With("SpeedVerySlow", speeds).With("SpeedTipPickup", speeds).With("SpeedAntiDrip", speeds)
                .With("WorkTableStepsPerMM", new Dictionary<Axis, double> { { Axis.XAxis, 10 }, { Axis.YAxis, 10 }, { Axis.ZAxis, 10 } })
                .With("WorkTableSize", new Dictionary<Axis, double> { { Axis.XAxis, 500 }, { Axis.YAxis, 300 }, { Axis.ZAxis, 100 }, { Axis.PAxis, 1000 } })
                .With("AxisStepMode", new Dictionary<GlobalAxis, StepModeChoice>())
                .With("EjectorLocationDefaultX", 400.0).With("EjectorLocationDefaultY", 10.0).With("EjectorLocationDefaultZ", 30.0).With("SafePositionX", 450.0)
                .Object;
        }

        private int Index(WellIdentifier well)
        {
            // Adding one makes the first well 1; a well not in the table gives 0.
            return this.wells.Values.ToList().IndexOf(well) + 1;
        }

        private string Name(WellIdentifier well)
        {
            // Turns the well that the inventory receives back into its key, so entries read as
            // "BUF-25".
            return this.wells.First(w => w.Value == well).Key;
        }
    }
}
