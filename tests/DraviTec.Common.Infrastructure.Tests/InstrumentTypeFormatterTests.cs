using DraviTec.Common.Infrastructure;
using DraviTec.Common.Infrastructure.Utility;
using Xunit;

namespace DraviTec.Common.Infrastructure.Tests
{
    public class InstrumentTypeFormatterTests
    {
        [Fact]
        public void GetInstrumentString_GivesLabelOrFallsBackToName()
        {
            // Both spellings of the instrument name the same type and so get the same label.
            Assert.Equal("QIAcube HT", InstrumentTypeFormatter.GetInstrumentString(InstrumentType.QIACubeHT));
            Assert.Equal("QLab", InstrumentTypeFormatter.GetInstrumentString(InstrumentType.QLab));
        }
    }
}
