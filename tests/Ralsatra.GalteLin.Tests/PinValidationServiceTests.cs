/*
 * Checks PIN validation against a service login file, deserialized with XmlSerializer from XML
 * built from the service's own hashes. The second hash is lowercased, so a match must not depend
 * on letter case. The index returned is the zero-based position in the list, and a file with no
 * hashes accepts no PIN.
 */
using System.IO;
using System.Xml.Serialization;
using Ralsatra.GalteLin.Services;
using Xunit;

namespace Ralsatra.GalteLin.Tests
{
    public class PinValidationServiceTests
    {
        private readonly PinValidationService service = new PinValidationService();

        // Read as the service user sign-in reads a service login file.
        private ServiceLoginData Read(string xml)
        {
            return (ServiceLoginData)new XmlSerializer(typeof(ServiceLoginData)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void PinInTheServiceLoginFileIsAcceptedAtItsPositionAndOthersAreRefused()
        {
            var loginData = this.Read("<ServiceLoginData><HashedPins><HashedPin>" + this.service.GetHashedPin("1111")
                + "</HashedPin><HashedPin>" + this.service.GetHashedPin("4711").ToLowerInvariant() + "</HashedPin></HashedPins></ServiceLoginData>");

            Assert.True(this.service.IsPinValid("4711", loginData));
            Assert.Equal(1, this.service.GetPinIndex("4711", loginData));
            Assert.False(this.service.IsPinValid("4712", loginData));
            Assert.False(this.service.IsPinValid("4711", this.Read("<ServiceLoginData />")));
        }
    }
}
