using DraviTec.CoreApp.CommonDialogs.TransferObject;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The pipettor head id of the volume calibration page, checked against the id format of the
    /// machine it belongs to (the connected instrument is a QIAcube, see App.config).
    /// </summary>
    public class VolumeTOTests
    {
        private static bool IsValid(string pipettorHeadId)
        {
            var volume = new VolumeTO { PipettorHeadId = pipettorHeadId };
            var results = new ValidationResults();
            volume.CheckSelfValidation(results);
            return results.IsValid;
        }

        [Fact]
        public void PipettorHeadIdsAreCheckedAgainstTheFormatOfTheirMachine()
        {
            // Ids with the token: the QIAcube's (new) format.
            Assert.True(IsValid("AX01311234"));
            Assert.False(IsValid("AX0123"));
            Assert.False(IsValid("AX13311234"));

            // Ids without it: the other machine's format.
            Assert.True(IsValid("ax00a01311234"));
            Assert.False(IsValid("ax01311234"));
        }
    }
}
