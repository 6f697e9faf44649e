/*
 * Calls the volume and tip calculations of TransferLiquidCommand directly on commands built by
 * Transfer: BUF to S1, 5 over-aspirated, tip reuse of 2, tips of 50 and 200 offered. The capacity
 * and count passed by ref carry state between calls; -1 and 0 start afresh. One test threads them
 * through three commands to show a tip carried from one transfer to the next.
 */
using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.RunProcessing.Commands;
using Xunit;

namespace DraviTec.CoreEngine.RunProcessing.Tests
{
    /// <summary>
    /// The volume and tip rules of a transfer that the worktable planning rests on.
    /// </summary>
    public class TransferLiquidCommandTests
    {
        [Fact]
        public void ATipThatAContainerDoesNotTakeSplitsTheTransferIntoMorePortionsAndTips()
        {
            TransferLiquidCommand command = Transfer(150);
            var capacity = (QGVolume)(-1.0);
            int count = 0;

            // The smallest offered tip that holds 150 with 5 over-aspirated.
            Assert.Equal((QGVolume)155, command.GetTotalVolumeNeeded_WithoutTipTypeRestriction(ref capacity, ref count));
            // 155 does not fit a 50 tip, so the 200 tip is chosen.
            Assert.Equal((QGVolume)200, capacity);

            // A destination that takes tips up to 50: portions of 45, 45, 45 and 15, each with 5 over.
            capacity = (QGVolume)(-1.0);
            count = 0;
            var narrow = new List<LiquidContainerSpec> { new LiquidContainerSpec { MaximalTipSize = 50 } };
            // 150 split as 45 + 45 + 45 + 15 with 5 over-aspirated each gives 150 + 4 × 5 = 170;
            // the empty first list leaves the source unrestricted.
            Assert.Equal((QGVolume)170, command.GetTotalVolumeNeeded_WithRestrictionForLiquidContainerSpecs(ref capacity, ref count, new List<LiquidContainerSpec>(), narrow));

            // A tip serves two operations, so the four portions take two tips.
            capacity = (QGVolume)(-1.0);
            count = 0;
            // The result maps tip capacity to the number of tips needed: four portions at two uses
            // each give 2 tips of 50.
            Assert.Equal(2, command.CalculateRequiredTips(ref capacity, ref count)[(QGVolume)50]);
        }

        [Fact]
        public void ATransferGoesOnWithTheTipOfTheTransferBeforeUntilItsReuseIsSpent()
        {
            var capacity = (QGVolume)(-1.0);
            int count = 0;

            // 20 plus 5 over-aspirated fits a 50 tip, so the first transfer needs one new tip,
            // which capacity and count then carry.
            Assert.Equal(1, Transfer(20).CalculateRequiredTips(ref capacity, ref count)[(QGVolume)50]);
            // The second transfer reuses the carried tip, so it needs no new tip.
            Assert.Empty(Transfer(20).CalculateRequiredTips(ref capacity, ref count));
            // The reuse count of 2 is spent, so the third transfer needs a new tip.
            Assert.Equal(1, Transfer(20).CalculateRequiredTips(ref capacity, ref count)[(QGVolume)50]);
        }

        [Fact]
        public void NoOfferedTipThatFitsTheContainersIsRefused()
        {
            TransferLiquidCommand command = Transfer(20);
            var capacity = (QGVolume)(-1.0);
            int count = 0;
            // A limit of 10 lies below both offered capacities, 50 and 200.
            var tiny = new List<LiquidContainerSpec> { new LiquidContainerSpec { MaximalTipSize = 10 } };

            // The narrow spec is passed as the first list this time, the source side.
            Assert.Throws<TipTypeUnavailableException>(() => command.GetTotalVolumeNeeded_WithRestrictionForLiquidContainerSpecs(ref capacity, ref count, tiny, new List<LiquidContainerSpec>()));
        }

        private static TransferLiquidCommand Transfer(double volume)
        {
            var command = new TransferLiquidCommand
            {
                SourceLiquid = new Liquid { LiquidID = "BUF" },
                Volume = (QGVolume)volume,
                PipettingParameters = new PipettingParameters { OverAspirationVolume = (QGVolume)5, MaxTipReuseCount = 2 },
            };
            command.DestinationLiquids.Add(new Liquid { LiquidID = "S1" });
            // Offered tips, from which the calculations pick.
            command.AvailableTipCapacities.Add((QGVolume)50);
            command.AvailableTipCapacities.Add((QGVolume)200);
            return command;
        }
    }
}
