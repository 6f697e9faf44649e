/*
 * Checks AdapterCombination.CalculateTotalCapacity. Its positions are troughs whose tubes have
 * only a capacity and a dead volume set.
 */
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using Xunit;

namespace DraviTec.Common.ObjectModel.Tests
{
    public class AdapterCombinationTests
    {
        private static TroughPosition Trough(double capacity, double deadVolume)
        {
            return new TroughPosition { SupportedTrough = new Tube { Capacity = (QGVolume)capacity, DeadVolume = (QGVolume)deadVolume } };
        }

        [Fact]
        public void TotalCapacityIsTheSumOfCapacityLessDeadVolume()
        {
            var combination = new AdapterCombination();
            combination.Positions.Add(Trough(300, 20));
            combination.Positions.Add(Trough(200, 10));

            // (300 − 20) + (200 − 10) = 280 + 190 = 470. A combination with no positions gives 0.
            Assert.Equal(470d, combination.CalculateTotalCapacity().Value);
            Assert.Equal(0d, new AdapterCombination().CalculateTotalCapacity().Value);
        }
    }
}
