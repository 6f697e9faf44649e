/*
 * Checks WellIdentifier's Equals, GetHashCode, ToPositionString and DeepClone. The wells are built
 * by Well from a socket, a plate and a position label.
 */
using DraviTec.Common.ObjectModel.Inventory;
using Xunit;

namespace DraviTec.Common.ObjectModel.Tests
{
    public class WellIdentifierTests
    {
        private static WellIdentifier Well(string socket, string plate, string label)
        {
            return new WellIdentifier { SocketName = socket, PlateId = plate, PositionLabel = label };
        }

        [Fact]
        public void WellsWithTheSameIdentifiersAreEqualAndGiveTheirPositionString()
        {
            var well = Well("S1", "P10", "A1");
            var same = Well("S1", "P10", "A1");
            // TipRackName differs, yet the two wells stay equal and hash alike. TipRackName is
            // therefore not part of equality.
            same.TipRackName = "other rack";

            Assert.Equal(well, same);
            Assert.Equal(well.GetHashCode(), same.GetHashCode());
            // The position string puts the socket and the label in parentheses and leaves out the
            // plate id.
            Assert.Equal("(S1,A1)", well.ToPositionString());
        }

        [Fact]
        public void WellsDifferingInOneComparedIdentifierOrNullVersusEmptyAreNotEqual()
        {
            var well = Well("S1", "P10", "A1");

            Assert.NotEqual(well, Well("S1", "P11", "A1"));
            // This well differs from well only in TubeId, which is set explicitly to null. The
            // test expects that to compare unequal to the TubeId that Well leaves in place.
            Assert.NotEqual(well, new WellIdentifier { SocketName = "S1", PlateId = "P10", PositionLabel = "A1", TubeId = null });
            // Comparing with null gives false instead of throwing.
            Assert.False(well.Equals(null));
        }

        [Fact]
        public void DeepCloneIsAnEqualCopy()
        {
            var well = Well("S1", "P10", "A1");

            var clone = well.DeepClone();

            // DeepClone returns a new object that still equals the original.
            Assert.NotSame(well, clone);
            Assert.Equal(well, clone);
        }
    }
}
