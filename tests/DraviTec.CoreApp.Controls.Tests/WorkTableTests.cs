namespace DraviTec.CoreApp.Controls.Tests
{
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using Xunit;

    public class WorkTableTests
    {
        [Fact]
        public void ATubeShortOfVolumeWithoutALiquidIsReported()
        {
            // App.config sets the worktable type "Worktable".
            var tube = new TubeTO { Name = "T1", IsLoaded = true, IsEmptyVolume = false, IsVolumeCheck = false };

            Assert.Contains(tube.Validate(), r => r.Key == "IsVolumeCheck");
        }
    }
}
