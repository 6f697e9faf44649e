/*
 * Checks that planning moves the input plate onto the socket the plate library maps it to. The
 * constructor registers the planning and inventory modules and the `PlanningLabware` fakes on a
 * new simulated engine. It then renames the library plate's C1 mapping to B1, so the library maps
 * P96 to B1 and C2. Each test takes the 20 µl run of `PlanningLabware` and changes what C1 holds.
 * It plans the run through the container's `IWorktablePlanningAlgorithm` and checks the sockets of
 * the result.
 */
using System.IO;
using System.Linq;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.InventoryManagement;
using DraviTec.CoreEngine.RunProcessing.Tests;
using Unity;
using Xunit;
using EOAdapter = DraviTec.CoreEngine.ObjectModel.Worktable.Adapter;
using EOAvailableAdapter = DraviTec.CoreEngine.ObjectModel.Worktable.AvailableAdapter;
using EOInstrument = DraviTec.CoreEngine.ObjectModel.Worktable.Instrument;
using EOPlate = DraviTec.CoreEngine.ObjectModel.Worktable.Plate;
using EOSocket = DraviTec.CoreEngine.ObjectModel.Worktable.Socket;
using EOSocketAdapterMapping = DraviTec.CoreEngine.ObjectModel.Worktable.SocketAdapterMapping;

namespace DraviTec.CoreEngine.RunPlanning.Tests
{
    /// <summary>
    /// The placing of the input labware by the planning, on the labware of
    /// <see cref="PlanningLabware"/> where the library maps the plate to B1 and C2 instead of C1
    /// and C2.
    /// </summary>
    public class InputOutputLabwarePlanningTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own engine and
        /// container.
        /// </summary>
        private readonly SimulatedEngine engine = new SimulatedEngine();

        public InputOutputLabwarePlanningTests()
        {
            // Relative paths used while planning resolve against the folder of the test assembly.
            System.Environment.CurrentDirectory = Path.GetDirectoryName(typeof(InputOutputLabwarePlanningTests).Assembly.Location);
            // Registered before the modules are initialised, so the container can hand the modules
            // a serialization service.
            this.engine.Container.RegisterInstance(new Fake<IWorkTableSerializationService>().Object);
            new RunPlanningModule(this.engine.Container).Initialize();
            new InventoryManagementModule(this.engine.Container).Initialize();
            // Register runs after the inventory module, so its `RegisterInstance` calls replace
            // any registration of the same repository interfaces that the module made.
            PlanningLabware.Register(this.engine.Container);

            // The fake returns the same plate object for any id, so the edit below changes what
            // the planning later reads from the library.
            EOPlate plate = this.engine.Container.Resolve<IPlateRepository>().GetPlateFromDB("P96");
            // `Register` adds the C1 mapping before C2, so the first mapping is C1's.
            var mapping = plate.SocketPlateMappingList.First();
            // The chained assignment sets the id and both names to B1, leaving the mappings B1 and
            // C2.
            mapping.Socket.SocketId = mapping.Socket.SocketName = mapping.Socket.Name = "B1";
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheInputPlateIsPlacedWhereTheLibraryMapsItAlsoOnItsAccessory(bool onAccessory)
        {
            RunConfiguration run = PlanningLabware.Run(20);
            if (onAccessory)
            {
                // The accessory wraps the sample plate, so the planning has to move both together.
                run.WorktableSetup.SocketC1.SocketContent = new Accessory { AccessoryId = "ACC", Name = "Accessory", SocketContent = run.WorktableSetup.SocketC1.SocketContent };
            }

            RunConfiguration planned = this.engine.Container.Resolve<IWorktablePlanningAlgorithm>().PlanWorktable(run);

            // C1 is no longer mapped to the plate, so it ends empty.
            Assert.Null(planned.WorktableSetup.SocketC1.SocketContent);
            Assert.Equal(SocketType.Input, planned.WorktableSetup.SocketB1.SocketType);
            SocketContent content = planned.WorktableSetup.SocketB1.SocketContent;
            Assert.Equal(onAccessory, content is Accessory);
            // With an accessory, the plate is one level down, inside its content.
            var plate = (Plate)(onAccessory ? ((Accessory)content).SocketContent : content);
            // Wells S1 and S2 show that the sample plate itself was moved, not a new one.
            Assert.Equal(new[] { "S1", "S2" }, plate.Wells.Select(w => w.Liquid.LiquidID));
            // The output plate stays on C2.
            Assert.Equal(new[] { "P1", "P2" }, ((Plate)planned.WorktableSetup.SocketC2.SocketContent).Wells.Select(w => w.Liquid.LiquidID));
        }

        [Fact]
        public void AnInputPlateAdapterThatAlsoFitsTheOutputSocketLeavesTheOutputPlateInPlace()
        {
            // The plate adapter PA, which the library maps to C1 and C2 like the plate.
            IAdapterRepository adapters = this.engine.Container.Resolve<IAdapterRepository>();
            // A plate adapter built like the library plate of `PlanningLabware`, available and
            // mapped to C1 and C2.
            var plateAdapter = new EOAdapter { AdapterId = "PA", Name = "Plate adapter" };
            plateAdapter.AvailableAdapterList.Add(new EOAvailableAdapter { IsAvailable = true, IsCurrentlyAvailable = true, Adapter = plateAdapter });
            foreach (string socket in new[] { "C1", "C2" })
            {
                plateAdapter.SocketAdapterMappingList.Add(new EOSocketAdapterMapping { Adapter = plateAdapter, Socket = new EOSocket { SocketId = socket, SocketName = socket, Name = socket, Instrument = new EOInstrument { InstrumentType = (int)DraviTec.Common.Infrastructure.InstrumentType.QIAcubeHT } } });
            }

            // `adapters` was resolved before this registration, so the lambdas reach the earlier
            // repository. Resolving it afterwards would make other ids call this fake again
            // without end.
            this.engine.Container.RegisterInstance(new Fake<IAdapterRepository>()
                .With("GetAdapterFromDB", (System.Func<object[], object>)(a => (string)a[0] == "PA" ? plateAdapter : adapters.GetAdapterFromDB((string)a[0])))
                .With("GetLiquidContainerSpec", (System.Func<object[], object>)(a => adapters.GetLiquidContainerSpec((string)a[0]))).Object);

            RunConfiguration run = PlanningLabware.Run(20);
            // The adapter holds the sample plate on C1, which the adapter fits, though the plate
            // alone is now mapped to B1 and C2.
            run.WorktableSetup.SocketC1.SocketContent = new Adapter { AdapterId = "PA", Name = "Plate adapter", Plate = run.WorktableSetup.SocketC1.SocketContent };

            RunConfiguration planned = this.engine.Container.Resolve<IWorktablePlanningAlgorithm>().PlanWorktable(run);

            Assert.Equal(new[] { "P1", "P2" }, ((Plate)planned.WorktableSetup.SocketC2.SocketContent).Wells.Select(w => w.Liquid.LiquidID));
            // The adapter stays on C1, still holding the sample plate with S1 and S2.
            var adapter = (Adapter)planned.WorktableSetup.SocketC1.SocketContent;
            Assert.Equal(new[] { "S1", "S2" }, ((Plate)adapter.Plate).Wells.Select(w => w.Liquid.LiquidID));
            Assert.Equal(SocketType.Input, planned.WorktableSetup.SocketC1.SocketType);
        }
    }
}
