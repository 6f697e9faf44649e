/*
 * Builds the labware library and a run for the planning tests. `Register` puts fakes of the
 * calibration, adapter, tube and plate repositories and of the unit-of-work factory into the
 * container. Those fakes answer from the blocks, tubes, plate and tips created in `Register`. The
 * two blocks are built from the same tube list. `Run` builds the graph of liquids and transfers,
 * one task group holding every transfer, and the worktable with the sample and assay plates on C1
 * and C2. The helpers `Tube`, `Block`, `Plate` and `Rack` create single library or worktable
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.RunProcessing.Tests;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Unity;
using WT = DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreEngine.RunPlanning.Tests
{
    /// <summary>
    /// The labware database as the repositories serve it to the inventory, for planning: a mixing
    /// block and a reagent block of four 1.5 ml tube positions each (50 µl dead volume), the plate
    /// P96 that sockets C1 and C2 take, the tips of 50 and 200 µl and their racks for A1 and A2.
    /// And a run of it: the reagents BUF and ENZ make the master mix MM, which goes with the
    /// samples S1 and S2 (input plate on C1) into the assay points P1 and P2 (output plate on C2).
    /// </summary>
    public static class PlanningLabware
    {
        /// <summary>
        /// Defaults to one tube type, T1500, of 1500 µl with 50 µl dead volume.
        /// </summary>
        public static void Register(IUnityContainer container)
        {
            Register(container, new[] { Tube("T1500", 1500, 50) });
        }

        /// <summary>
        /// The same labware with blocks whose positions take the given tubes; the database knows
        /// these tubes and the further ones, and no other.
        /// </summary>
        public static void Register(IUnityContainer container, Tube[] blockTubes, params Tube[] furtherTubes)
        {
            // The first block tube's spec is what the adapter fake returns for any
            // `GetLiquidContainerSpec` call. An empty `blockTubes` throws here.
            Tube tube = blockTubes[0];
            // The keys are the names `CompatibleAdapterForSocket` receives as its second argument;
            // any other name throws `KeyNotFoundException`.
            var blocks = new Dictionary<string, Adapter> { { "MixShaker", Block("MB", blockTubes) }, { "ReagentBlockPosition", Block("RB", blockTubes) } };
            var plate = new Plate { PlateId = "P96", Name = "Plate 96", LiquidContainerSpec = new LiquidContainerSpec { Capacity = 200, DeadVolume = 0 } };
            plate.AvailablePlateList.Add(new AvailablePlate { IsAvailable = true, IsCurrentlyAvailable = true, Plate = plate });
            foreach (string socket in new[] { "C1", "C2" })
            {
                plate.SocketPlateMappingList.Add(new SocketPlateMapping { Plate = plate, Socket = new Socket { SocketId = socket, SocketName = socket, Name = socket, Instrument = new Instrument { InstrumentType = (int)DraviTec.Common.Infrastructure.InstrumentType.QIAcubeHT } } });
            }

            var tips = new[] { new Tip { TipId = "TIP50", Name = "Tip 50", Capacity = 50 }, new Tip { TipId = "TIP200", Name = "Tip 200", Capacity = 200 } };

            // Each socket query returns a new list holding just its block, and every calibrated
            // instrument id is 1.
            container.RegisterInstance(new Fake<ICalibrationDataRepository>()
                .With("CompatibleAdapterForSocket", (Func<object[], object>)(a => new List<Adapter> { blocks[(string)a[1]] }))
                .With("GetCalibratedInstrumentId", 1).Object);
            // Unknown adapter ids return null through `FirstOrDefault`.
            container.RegisterInstance(new Fake<IAdapterRepository>()
                .With("GetAdapterFromDB", (Func<object[], object>)(a => blocks.Values.FirstOrDefault(b => b.AdapterId == (string)a[0])))
                .With("GetLiquidContainerSpec", tube.LiquidContainerSpec).Object);
            // Block tubes are searched first, so an id in both lists resolves to the block's tube;
            // unknown ids return null.
            container.RegisterInstance(new Fake<ITubeRepository>()
                .With("GetTubeFromDB", (Func<object[], object>)(a => blockTubes.Concat(furtherTubes).FirstOrDefault(t => t.TubeId == (string)a[0]))).Object);
            // Every plate lookup returns the same P96 object, whatever id is asked for.
            container.RegisterInstance(new Fake<IPlateRepository>()
                .With("GetPlateFromDB", plate)
                .With("GetLiquidContainerSpec", plate.LiquidContainerSpec)
                .With("FillAllAvailableTipTypes", tips.ToList<Tip>())
                .With("GetSuitableTipRackForTip", (Func<object[], object>)(a => Rack(tips.Single(t => t.TipId == (string)a[0])))).Object);
            // `Create` returns the single fake unit of work made here, for every call.
            container.RegisterInstance(new Fake<IUnitOfWorkFactory>().With("Create", new Fake<IUnitOfWork>().Object).Object);
        }

        /// <summary>
        /// The run: the graph, one task group of its transfers and the worktable with the samples
        /// and the (still empty) assay points on their plates.
        /// </summary>
        public static WT.RunConfiguration Run(double masterMixPerAssay)
        {
            var run = new WT.RunConfiguration();
            // Each liquid starts with volume 1; its id also serves as its name, variation and
            // symbol.
            var nodes = new[] { "BUF", "ENZ", "S1", "S2", "MM", "P1", "P2" }.ToDictionary(id => id, id => new WT.GozintographNode
            {
                Liquid = new WT.Liquid { LiquidID = id, Name = id, VariationId = id, LiquidTypeSymbolName = id, Volume = (QGVolume)1 }
            });
            run.Gozintograph.Nodes.AddRange(nodes.Values);
            var transfers = new WT.TaskGroup { Name = "Setup", MessageIdForRunScreen = "CoreEngine_MarkSampleTransferFinished" };
            run.TaskGroups.Add(transfers);
            // `Index` numbers the edges from 1 in the order they are added, so the six edges get 1
            // to 6.
            Action<string, string, double> edge = (source, destination, volume) =>
            {
                var gozintographEdge = new WT.GozintographEdge
                {
                    Index = transfers.GozintographEdges.Count + 1,
                    SourceNode = nodes[source],
                    DestinationNode = nodes[destination],
                    Volume = (QGVolume)volume,
                    TargetVolume = (QGVolume)volume,
                    PipettingParameters = new WT.PipettingParameters { OverAspirationVolume = (QGVolume)5, MaxTipReuseCount = 1, AspirationSpeed = 10, DispenseSpeed = 10 }
                };
                // Each edge is linked from both nodes, the graph and the task group; the planning
                // reads it from all four.
                nodes[source].OutboundEdges.Add(gozintographEdge);
                nodes[destination].InboundEdges.Add(gozintographEdge);
                run.Gozintograph.Edges.Add(gozintographEdge);
                transfers.GozintographEdges.Add(gozintographEdge);
            };
            // BUF and ENZ in the ratio 3:1 make 2 × masterMixPerAssay, one share for each of the
            // two assay points. With 20, BUF gives 30, ENZ 10 and each assay point takes 20.
            edge("BUF", "MM", 1.5 * masterMixPerAssay);
            edge("ENZ", "MM", 0.5 * masterMixPerAssay);
            edge("MM", "P1", masterMixPerAssay);
            edge("MM", "P2", masterMixPerAssay);
            // The samples transfer a fixed 5 µl, whatever the master mix volume.
            edge("S1", "P1", 5);
            edge("S2", "P2", 5);

            run.WorktableSetup.SocketC1.SocketId = "C1";
            // C1 holds the input plate with the samples and C2 the output plate with the still
            // empty assay points.
            run.WorktableSetup.SocketC1.SocketType = WT.SocketType.Input;
            run.WorktableSetup.SocketC1.SocketContent = Plate("S1", "S2");
            run.WorktableSetup.SocketC2.SocketId = "C2";
            run.WorktableSetup.SocketC2.SocketType = WT.SocketType.Output;
            run.WorktableSetup.SocketC2.SocketContent = Plate("P1", "P2");
            return run;
        }

        private static WT.Plate Plate(params string[] liquids)
        {
            var plate = new WT.Plate { PlateId = "P96", Name = "Plate 96" };
            // Row index gives the label letter: the first liquid goes to A1, the second to B1.
            // Well liquids get no volume.
            plate.Wells.AddRange(liquids.Select((id, row) => new WT.Well
            {
                Position = new WT.Position { Label = (char)('A' + row) + "1" },
                Capacity = (QGVolume)200,
                Liquid = new WT.Liquid { LiquidID = id, Name = id, VariationId = id, LiquidTypeSymbolName = id }
            }));
            return plate;
        }

        /// <summary>
        /// A tube of the library, currently available.
        /// </summary>
        public static Tube Tube(string tubeId, double capacity, double deadVolume)
        {
            // The name carries the capacity, e.g. "Tube 1500 µl".
            var tube = new Tube { TubeId = tubeId, Name = "Tube " + capacity + " µl", LiquidContainerSpec = new LiquidContainerSpec { Capacity = capacity, DeadVolume = deadVolume } };
            tube.AvailableTubeList.Add(new AvailableTube { IsAvailable = true, IsCurrentlyAvailable = true, Tube = tube });
            return tube;
        }

        private static Adapter Block(string adapterId, Tube[] tubes)
        {
            // The empty image byte array gives the block an image without data.
            var adapter = new Adapter { AdapterId = adapterId, Name = adapterId, InstrumentImage = new InstrumentImage { Image = new byte[0] } };
            adapter.AvailableAdapterList.Add(new AvailableAdapter { IsAvailable = true, IsCurrentlyAvailable = true, Adapter = adapter });
            var segment = new Segment { Adapter = adapter };
            foreach (Tube tube in tubes)
            {
                // Every given tube fits every position of the block's single segment, with a
                // target volume of 1000.
                segment.SegmentTubeMappingList.Add(new SegmentTubeMapping { Segment = segment, Tube = tube, TargetVolumeInSegment = 1000 });
            }

            // Four positions, A1 to A4, all in the one segment.
            foreach (string label in new[] { "A1", "A2", "A3", "A4" })
            {
                segment.AdapterPositionList.Add(new AdapterPosition { Label = label, Name = label, Segment = segment });
            }

            adapter.SegmentList.Add(segment);
            return adapter;
        }

        private static TipRack Rack(Tip tip)
        {
            // The rack id comes from the tip capacity, e.g. TR50 and TR200, with eight positions
            // A1 to A8.
            var rack = new TipRack { TipRackId = "TR" + tip.Capacity, Name = "Rack " + tip.Capacity, Tip = tip, PlateLayout = new PlateLayout() };
            foreach (string label in new[] { "A1", "A2", "A3", "A4", "A5", "A6", "A7", "A8" })
            {
                rack.PlateLayout.PlatePositionList.Add(new PlatePosition { Label = label, PlateLayout = rack.PlateLayout });
            }

            // 50 µl tips go on socket A1 and any other tip on A2.
            string socket = tip.Capacity == 50 ? "A1" : "A2";
            rack.SocketTipRackMappingList.Add(new SocketTipRackMapping { TipRack = rack, Socket = new Socket { SocketId = socket, SocketName = socket, Name = socket } });
            return rack;
        }
    }
}
