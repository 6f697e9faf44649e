/*
 * Unit tests of the engine's static helpers. They cover merging liquid states and notification
 * lists, the rules for updating one liquid state from another, the text produced for axes and
 * speeds, and the shared CoreEngineStopwatch. None of them needs Engine.Start, because the helpers
 * take everything they need as arguments or hold it statically.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Utility;
using Xunit;

namespace DraviTec.CoreEngine.Infrastructure.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void LiquidStateHelperMergesLiquidStates()
        {
            // The same Notification instance sits in both lists. The single entry afterwards shows
            // that the merge does not add it a second time.
            var notification = new Notification();
            var source = new Liquid { State = LiquidState.InProgress_Invalid, NotificationList = new List<Notification> { notification } };
            var destination = new Liquid { State = LiquidState.InProgress_Valid, NotificationList = new List<Notification> { notification } };

            LiquidStateHelper.MergeLiquids(source, destination, true);

            // Here an InProgress_Invalid source merged into an InProgress_Valid destination, with
            // true as the third argument, gives Final_Invalid: the invalid state wins and the
            // result is final.
            Assert.Equal(LiquidState.Final_Invalid, destination.State);
            Assert.Single(destination.NotificationList);
        }

        [Fact]
        public void LiquidStateRules()
        {
            // Unclear never downgrades an invalid destination.
            Assert.Equal(LiquidState.InProgress_Invalid, LiquidStateHelper.UpdateLiquidState(LiquidState.Final_Unclear, LiquidState.InProgress_Invalid));
            // A destination that is not in progress becomes final.
            Assert.Equal(LiquidState.Final_Unclear, LiquidStateHelper.UpdateLiquidState(LiquidState.InProgress_Unclear, LiquidState.Valid));
            // A valid source leaves the destination as it is.
            Assert.Equal(LiquidState.InProgress_Unclear, LiquidStateHelper.UpdateLiquidState(LiquidState.Final_Valid, LiquidState.InProgress_Unclear));
        }

        [Fact]
        public void FormattersFormatAxesAndSpeeds()
        {
            Assert.Equal("X-Axis", AxisFormatter.GetAxisString(Axis.XAxis));
            Assert.Equal("Slave 2 Axis B", AxisFormatter.GetAxisString(Axis.Slave2B));
            // A value outside the enum still gets text rather than throwing.
            Assert.Equal("UNKNOWN AXIS", AxisFormatter.GetAxisString((Axis)99));
            // The number is written as given, 1.5 or 20 with no added decimals. The named profile
            // "Slow" ignores the number.
            Assert.Equal("1.5 steps/s", SpeedFormatter.GetSpeedString(AxisSpeed.StepsPerS, 1.5));
            Assert.Equal("20 uL/s", SpeedFormatter.GetSpeedString(AxisSpeed.VolumePerSecond, 20));
            Assert.Equal("Slow", SpeedFormatter.GetSpeedString(AxisSpeed.Slow, 1.5));
        }

        [Fact]
        public void CoreEngineStopwatchTimes()
        {
            // The stopwatch is static and shared, so Restart clears any time left over from
            // earlier use.
            CoreEngineStopwatch.Stopwatch.Restart();
            Thread.Sleep(30);

            // The lower bound sits a little under the 30 ms slept to allow for timer granularity.
            // The upper bound leaves room for a slow machine.
            Assert.InRange(CoreEngineStopwatch.Stopwatch.ElapsedMilliseconds, 25, 10000);
        }
    }
}
