/*
 * Tests worktable transfer objects: which sockets ValidateLoaded marks as loaded, and the
 * volume-check entry that a tube's Validate reports.
 */
namespace DraviTec.CoreApp.Controls.Tests
{
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using Xunit;

    public class WorkTableTests
    {
        private static SocketTO TipRackSocket(bool isCalibrated)
        {
            var socket = new SocketTO { IsSocketCalibrated = isCalibrated };
            // 96 tips available against 8 required, so the tips suffice and calibration is the
            // only difference between the two sockets.
            socket.TipRackTO.Add(new TipRackTO { AvailableTipCount = 96, RequiredTipsForSampleTransfer = 8 });
            return socket;
        }

        [Fact]
        public void ASocketWithValidTipsIsLoadedOnlyWhenItIsCalibrated()
        {
            var calibrated = TipRackSocket(true);
            var uncalibrated = TipRackSocket(false);
            var worktable = new WorkTableTO();
            worktable.Sockets.Add(calibrated);
            worktable.Sockets.Add(uncalibrated);

            // Only the calibrated socket is passed; the other, in the same worktable, stays
            // unloaded.
            worktable.ValidateLoaded(calibrated);

            Assert.True(calibrated.IsLoaded);
            Assert.False(uncalibrated.IsLoaded);
        }

        [Fact]
        public void ATubeShortOfVolumeWithoutALiquidIsReported()
        {
            // App.config sets the worktable type "Worktable".
            var tube = new TubeTO { Name = "T1", IsLoaded = true, IsEmptyVolume = false, IsVolumeCheck = false };

            // The reported entry is keyed here by the property name.
            Assert.Contains(tube.Validate(), r => r.Key == "IsVolumeCheck");
        }
    }
}
