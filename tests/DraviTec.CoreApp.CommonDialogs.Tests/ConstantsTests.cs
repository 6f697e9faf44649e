using DraviTec.CoreApp.CommonDialogs.Utility;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The display states the advanced service step shows for the UV lamp, the HEPA filter and the lid.
    /// </summary>
    public class ConstantsTests
    {
        [Fact]
        public void TheShownStatesHaveTheirTexts()
        {
            Assert.Equal(new[] { "Off", "On", "Unknown", "Open", "Closed" }, new[] { Constants.Off, Constants.On, Constants.Unknown, Constants.Open, Constants.Closed });
        }
    }
}
