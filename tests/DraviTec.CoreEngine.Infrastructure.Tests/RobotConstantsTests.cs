/*
 * Checks how robot constants are loaded after Engine.Start. The first test reads the shipped
 * RobotConstants.xml through RobotState and checks values and tables derived from it, including
 * that RobotState hands back one cached instance. The second writes a copy with one changed value
 * and checks that a fresh RobotConstants refuses it. That refusal throws, logs an error with the
 * hardware-error category, and leaves the speed tables and vacuum settings unfilled.
 */
using System;
using System.IO;
using System.Linq;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Xunit;

namespace DraviTec.CoreEngine.Infrastructure.Tests
{
    public class RobotConstantsTests
    {
        [Fact]
        public void LoadsTheShippedConstantsAndFillsTheSpeedTables()
        {
            Engine.Start(InstrumentType.Talritro);

            IRobotConstants constants = RobotState.RobotConstants;

            Assert.Equal(20, constants.SpeedFast[Axis.XAxis].MinStepPeriod);
            Assert.Equal(4, constants.SpeedSample.Count);
            // The well hop takes the slow profile, but the fast step periods for the P axis.
            Assert.Equal(constants.SpeedSlow[Axis.ZAxis].MinStepPeriod, constants.SpeedWellHop[Axis.ZAxis].MinStepPeriod);
            // The well-hop P axis mixes profiles: its maximum step period comes from the fast
            // profile, and its move power from the slow profile.
            Assert.Equal(constants.SpeedFast[Axis.PAxis].MaxStepPeriod, constants.SpeedWellHop[Axis.PAxis].MaxStepPeriod);
            Assert.Equal(constants.SpeedSlow[Axis.PAxis].MovePower, constants.SpeedWellHop[Axis.PAxis].MovePower);
            // Only step mode 0 is constant.
            Assert.Equal(StepModeChoice.Constant, constants.AxisStepMode[GlobalAxis.XAxis]);
            Assert.Equal(StepModeChoice.Variable, constants.AxisStepMode[GlobalAxis.PAxis]);
            // The parking height is the pickup height plus the parking offset.
            Assert.Equal(constants.TipPickupHeight + 5, constants.TipParkingHeight);
            Assert.Equal(60, constants.Vacuum.SealingSetPressure);
            Assert.NotNull(constants.RetrieveDefaultCalibrationOffset("B2"));

            // Resolved again, it is the same instance and is not read a second time.
            Assert.Same(constants, RobotState.RobotConstants);
            // The second read through RobotState returns the same object, so the table still has
            // the four entries of the first load.
            Assert.Equal(4, RobotState.RobotConstants.SpeedFast.Count);
        }

        [Fact]
        public void RefusesAFileWhoseChecksumDoesNotMatch()
        {
            // The returned manager is kept so the error entry can be looked for after the refused
            // load.
            RecordingMonitoringManager monitoring = Engine.Start(InstrumentType.Qiaxcel);
            string shipped = File.ReadAllText("RobotConstants.xml");
            // Only the sealing pressure changes, from 60 to 80, so the checksum stored in the file
            // no longer fits its content. If the shipped text ever stops containing that exact
            // fragment, Replace changes nothing.
            File.WriteAllText("RobotConstantsTampered.xml", shipped.Replace("<SealingSetPressure>60<", "<SealingSetPressure>80<"));

            // A fresh instance, so the instance RobotState caches is not touched.
            var constants = new RobotConstants();

            Assert.ThrowsAny<Exception>(() => constants.Initialize());
            Assert.Contains(monitoring.Logged, entry => entry.Item1 == RalsatraLogLevel.Error && entry.Item2 == CoreEngineLogCategory.HardwareError);
            // Nothing is partly loaded: after the refusal the speed table is empty and Vacuum is
            // still null.
            Assert.Empty(constants.SpeedFast);
            Assert.Null(constants.Vacuum);
        }
    }
}
