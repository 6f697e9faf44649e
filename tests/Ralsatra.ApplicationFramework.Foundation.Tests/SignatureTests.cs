/*
 * Tests the two signing services. The Talritro signer appends a signature line to text and later
 * verifies the file or strips the line. The XML signature service signs an XDocument with an RSA
 * key, checks it, and can validate and remove the signature. Each test signs, verifies, then
 * alters the data and expects verification to fail.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Tests
{
    public class SignatureTests
    {
        [Fact]
        public void TalritroSignerVerifiesSignedFileAndRejectsChangedOne()
        {
            var signer = new TalritroSignerService();
            var content = "<Plate><Id>P1</Id></Plate>";
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, content + signer.GetTalriTroSignatureLine(content));
                Assert.True(signer.VerifySignature(path));
                // StripSignature returns the exact text that was signed.
                Assert.Equal(content, signer.StripSignature(File.ReadAllText(path)));

                // The body changes but the old signature line is kept, so the line no longer
                // matches the text.
                File.WriteAllText(path, content.Replace("P1", "P2") + signer.GetTalriTroSignatureLine(content));
                Assert.False(signer.VerifySignature(path));

                // A file with no signature line throws instead of returning false.
                File.WriteAllText(path, content);
                Assert.Throws<SignatureNotFoundException>(() => signer.VerifySignature(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TalritroSignerReportsMissingFile()
        {
            // A missing file has its own exception, distinct from a missing signature.
            Assert.Throws<RalsatraServiceFileNotFoundException>(() => new TalritroSignerService().VerifySignature(Path.Combine(Path.GetTempPath(), "no-such-file.xml")));
        }

        [Fact]
        public void XmlSignatureServiceSignsAndVerifiesDocument()
        {
            var service = new XmlSignatureService(null);
            // The same 2048-bit RSA key both signs and verifies.
            using (var key = new RSACryptoServiceProvider(2048))
            {
                var signed = service.SignXmlDocument(XDocument.Parse("<Config><Value>1</Value></Config>"), key);
                Assert.True(service.IsSignatureValid(signed, key));

                XDocument stripped;
                // On success the stripped document keeps the original root and content.
                Assert.True(service.ValidateAndStripSignature(signed, key, out stripped));
                Assert.Equal("Config", stripped.Root.Name.LocalName);
                Assert.Equal("1", stripped.Root.Element("Value").Value);

                // Changing one value after signing makes the signature invalid.
                signed.Descendants("Value").Single().Value = "2";
                Assert.False(service.IsSignatureValid(signed, key));
            }
        }
    }
}
