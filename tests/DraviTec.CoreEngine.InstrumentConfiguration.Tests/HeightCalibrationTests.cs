/*
 * Tests how the instrument configuration manager finds height calibration positions, moves the
 * head to them and picks a tip rack for a tip capacity. The plate repository, adapter repository
 * and robot are fakes on the shared container. The plate fake answers by argument, so only P96 has
 * a calibration well. The adapter's second segment maps tube T2ML to adapter position 5. Robot XY
 * moves are captured in a list so the test can check where the head went.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Tests;
using Unity;
using Xunit;
using EO = DraviTec.CoreEngine.ObjectModel.Worktable;

namespace DraviTec.CoreEngine.InstrumentConfiguration.Tests
{
    public partial class InstrumentConfigurationTests
    {
        [Fact]
        public void A_height_is_calibrated_at_the_plates_calibration_well_or_the_first_position_of_the_tubes_segment()
        {
            // GetPlateFromDB answers by plate id: P96 gets calibration well H12 at 99,63, and any
            // other id, such as P24 below, gets a plate with no calibration position.
            plates.With("GetPlateFromDB", (Func<object[], object>)(args => (string)args[0] == "P96"
                ? new EO.Plate { PlateId = "P96", XYCalibrationPositionId = new EO.PlatePosition { Label = "H12", PosX = 99, PosY = 63 } }
                : new EO.Plate { PlateId = (string)args[0] }));
            // The empty segment with index 1 is added first, so the SegmentId 2 expected below can
            // only come from this segment.
            var tubeSegment = new EO.Segment { Index = 2 };
            tubeSegment.SegmentTubeMappingList.Add(new EO.SegmentTubeMapping { Tube = new EO.Tube { TubeId = "T2ML" } });
            tubeSegment.AdapterPositionList.Add(new EO.AdapterPosition { Label = "5", PosX = 40, PosY = 8 });
            var adapter = new EO.Adapter { AdapterId = "AD1" };
            adapter.SegmentList.Add(new EO.Segment { Index = 1 });
            adapter.SegmentList.Add(tubeSegment);
            // The fake ignores its arguments, so every adapter id looked up gets the AD1 adapter
            // built above.
            container.RegisterInstance<IAdapterRepository>(new Fake<IAdapterRepository>().With("GetAdapterFromDB", adapter).Object);
            // Only the well at socket B2, adapter AD1 and label H12 yields a position (150,70),
            // and any other identifier gets null. The move asserted below therefore needs all
            // three together.
            plates.With("GetWellPositionFromPlate", (Func<object[], object>)(args =>
            {
                var well = (WellIdentifier)args[0];
                return well.SocketName == "B2" && well.AdapterId == "AD1" && well.PositionLabel == "H12" ? new Position2D { XPosition = 150, YPosition = 70 } : null;
            }));
            var moves = new List<double>();
            // Each move is recorded as an x then y pair; the null return is discarded for the void
            // method.
            robot.With("MoveToXYPosition", (Func<object[], object>)(args => { moves.Add((double)args[0]); moves.Add((double)args[1]); return null; }));

            // With no tube id, the plate's calibration well H12 is expected.
            Assert.Equal("H12", configuration.GetManualZCalibrationPosition("P96", "AD1", string.Empty).Single().Label);
            WellIdentifier tubeWell = configuration.GetAdapterCalibrationPositions("B2", "AD1", "T2ML").Single();
            Assert.Equal(new object[] { "5", 2, "T2ML" }, new object[] { tubeWell.PositionLabel, tubeWell.SegmentId, tubeWell.TubeId });
            // With no plate id and tube T2ML, adapter position 5 with PosX 40 is expected.
            Assert.Equal(40, configuration.GetManualZCalibrationPosition(string.Empty, "AD1", "T2ML").Single().PosX);

            // The plate lies on its adapter: the head goes over the plate's well there.
            configuration.MoveToSocketForZCalibration("B2", string.Empty, "P96", "AD1");
            // One move only, to the well position 150,70 on the adapter, not to the plate's own
            // coordinates 99,63.
            Assert.Equal(new[] { 150d, 70d }, moves);

            // A plate without a calibration well cannot be calibrated by hand.
            Assert.Empty(configuration.GetPlateCalibrationPositions("P24", "B2", string.Empty));
            // P24 has no XYCalibrationPositionId, so the move is expected to throw rather than go
            // anywhere.
            Assert.Throws<NoPositionAssignedException>(() => configuration.MoveToSocketForZCalibration("B2", string.Empty, "P24", string.Empty));
        }

        [Fact]
        public void The_tip_rack_for_a_tip_capacity_is_one_of_the_connected_instrument()
        {
            // Builds a mapping of a socket on the given instrument type to a rack whose tip has
            // the same id and the given capacity.
            Func<int, string, int, EO.SocketTipRackMapping> mapping = (instrumentType, tipRackId, capacity) => new EO.SocketTipRackMapping
            {
                Socket = new EO.Socket { Instrument = new EO.Instrument { InstrumentType = instrumentType } },
                TipRack = new EO.TipRack { TipRackId = tipRackId, Tip = new EO.Tip { TipId = tipRackId, Capacity = capacity } }
            };
            // A 1000 µl rack on instrument type 0 is listed first. The expected TIP1000 shows that
            // a rack belonging to another instrument type is passed over.
            plates.With("GetSocketTipRackMappingList", new List<EO.SocketTipRackMapping>
            {
                mapping(0, "OTHER1000", 1000), mapping((int)instrument.InstrumentType, "TIP200", 200), mapping((int)instrument.InstrumentType, "TIP1000", 1000)
            });

            Assert.Equal("TIP1000", configuration.GetTipRackForTipCapacity(1000).TipRackId);
            // No rack has capacity 50, so null is expected instead of an exception.
            Assert.Null(configuration.GetTipRackForTipCapacity(50));
        }
    }
}
