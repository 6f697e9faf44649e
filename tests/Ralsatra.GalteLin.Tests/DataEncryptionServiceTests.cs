/*
 * Passes a comma-separated record through the real encryption service, checks that the user name
 * does not appear in the result, and checks that decryption returns the exact input.
 */
using Ralsatra.GalteLin.Services;
using Xunit;

namespace Ralsatra.GalteLin.Tests
{
    public class DataEncryptionServiceTests
    {
        [Fact]
        public void EncryptedDataHidesTheTextAndDecryptsBack()
        {
            var service = new DataEncryptionService();
            const string Data = "jdoe,jdoe@example.com,636000000000000000,42";

            var encrypted = service.EncryptData(Data);

            Assert.DoesNotContain("jdoe", encrypted);
            Assert.Equal(Data, service.DecryptData(encrypted));
        }
    }
}
