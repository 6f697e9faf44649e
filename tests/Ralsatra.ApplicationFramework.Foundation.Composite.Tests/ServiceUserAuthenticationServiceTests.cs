/*
 * Exercises service-user sign-in from a signed login file, using the real Talritro signer and a
 * fake PIN check. Each test instance writes its files into its own temp directory, which Dispose
 * deletes. Write appends the signer's signature line when asked, so a test can build signed,
 * unsigned or altered files. CheckCredentials turns a good PIN and signed file into an
 * authenticated service user, and turns each kind of bad file into its own status.
 * UnlockServiceUserSession compares a hashed PIN with the session's PIN.
 */
using System;
using System.IO;
using System.Linq;
using Ralsatra.ApplicationFramework.Foundation.Composite.Resources;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Unity;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Tests
{
    /// <summary>
    /// Stands in for the PIN check, which no part implements: PIN 4711 is valid at index 2 of the
    /// login data; a PIN "hashes" to its reverse.
    /// </summary>
    internal class FakePinValidation : IPinValidationService
    {
        public bool IsPinValid(string enteredPin, ServiceLoginData deserializedServiceFile)
        {
            // Fails the test if the service asks for a PIN check without first producing login
            // data from the file.
            Assert.NotNull(deserializedServiceFile);
            return enteredPin == "4711";
        }

        /// <summary>
        /// The index ignores the PIN, so every accepted sign-in ends in the user name suffix " 2".
        /// </summary>
        public int GetPinIndex(string enteredPin, ServiceLoginData deserializedServiceFile) { return 2; }

        public string GetHashedPin(string enteredPin) { return new string(enteredPin.Reverse().ToArray()); }
    }

    public class ServiceUserAuthenticationServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own directory.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), "servicelogin-" + Guid.NewGuid().ToString("N"));
        private readonly TalritroSignerService signer = new TalritroSignerService();
        private readonly ServiceUserAuthenticationService service;

        public ServiceUserAuthenticationServiceTests()
        {
            Directory.CreateDirectory(directory);
            var container = new UnityContainer();
            // The container and the constructor argument both provide the fake PIN check. The
            // signer is registered with its real type.
            container.RegisterType<ITalritroSignerService, TalritroSignerService>();
            container.RegisterType<IPinValidationService, FakePinValidation>();
            service = new ServiceUserAuthenticationService(container, new FakePinValidation());
        }

        public void Dispose()
        {
            Directory.Delete(directory, true);
        }

        /// <summary>
        /// For a signed file, the signature line is computed over the content alone and appended
        /// directly after it.
        /// </summary>
        private string Write(string name, string content, bool sign)
        {
            var path = Path.Combine(directory, name);
            File.WriteAllText(path, sign ? content + signer.GetTalriTroSignatureLine(content) : content);
            return path;
        }

        [Fact]
        public void PinFromASignedLoginFileSignsInAsNumberedServiceUser()
        {
            var file = Write("login.xml", "<ServiceLoginData />", true);

            var result = service.CheckCredentials("4711", file);

            Assert.Equal(AuthenticationStatus.Authenticated, result.Status);
            // The user name is the resource text, a space, and the PIN index from the fake (2).
            Assert.Equal(TechnicalMessages.ServiceUserAuthenticationService_RALSATRAServiceUser + " 2", result.UserInformation.UserName);
            Assert.True(result.UserInformation.IsServiceUser);
            Assert.Equal(new[] { "Service" }, result.Roles.ToArray());
            // The same signed file with a PIN the fake rejects gives AccessDenied, not an error
            // status.
            Assert.Equal(AuthenticationStatus.AccessDenied, service.CheckCredentials("1234", file).Status);
        }

        [Fact]
        public void TamperedUnsignedMissingAndMalformedFilesAreRefusedWithTheirStatus()
        {
            var tampered = Write("tampered.xml", "<ServiceLoginData />", true);
            // The self-closing element and the empty element pair are equal as XML but differ in
            // bytes. The signature computed over the old text no longer matches.
            File.WriteAllText(tampered, File.ReadAllText(tampered).Replace("<ServiceLoginData />", "<ServiceLoginData></ServiceLoginData>"));

            Assert.Equal(AuthenticationStatus.TalritroSignatureFailed, service.CheckCredentials("4711", tampered).Status);
            Assert.Equal(AuthenticationStatus.SignatureNotFoundError, service.CheckCredentials("4711", Write("unsigned.xml", "<ServiceLoginData />", false)).Status);
            Assert.Equal(AuthenticationStatus.RalsatraServiceFileNotFoundError, service.CheckCredentials("4711", Path.Combine(directory, "missing.xml")).Status);
            // The signature here is valid, but the root element is not ServiceLoginData, so the
            // refusal comes from reading the data.
            Assert.Equal(AuthenticationStatus.InvalidXMLDataError, service.CheckCredentials("4711", Write("malformed.xml", "<Other />", true)).Status);
        }

        [Fact]
        public void UnlockComparesTheHashedPinIgnoringCase()
        {
            // The fake hashes "ab1" to "1ba", which matches "1BA" when case is ignored. "ab2"
            // hashes to "2ba", and an empty session PIN matches nothing.
            Assert.Equal(AuthenticationStatus.Authenticated, service.UnlockServiceUserSession("ab1", "1BA").Status);
            Assert.Equal(AuthenticationStatus.AccessDenied, service.UnlockServiceUserSession("ab2", "1BA").Status);
            Assert.Equal(AuthenticationStatus.AccessDenied, service.UnlockServiceUserSession("ab1", string.Empty).Status);
        }
    }
}
