/*
 * Checks the unlock-file round trip: a comma-separated record is written to a temporary file, and
 * the user name, mail address and password are read back from it. The generator takes its
 * encryption service from a Unity container, and the tests register a plain Base64 encoder there.
 * This lets a test rewrite the first line with readable data to simulate tampering. Each test has
 * its own temporary file, deleted in Dispose.
 */
using System;
using System.IO;
using System.Text;
using Ralsatra.GalteLin.Services;
using Unity;
using Xunit;

namespace Ralsatra.GalteLin.Tests
{
    public class PasswordGeneratorTests : IDisposable
    {
        // The encryption service comes from the container; the test one is a plain reversible
        // encoding.
        private class Base64EncryptionService : IDataEncryptionService
        {
            public string EncryptData(string originalData)
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(originalData));
            }

            public string DecryptData(string encryptedData)
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(encryptedData));
            }
        }

        /// <summary>
        /// GetTempFileName creates an empty file straight away, and Dispose deletes it after each
        /// test.
        /// </summary>
        private readonly string path = Path.GetTempFileName();
        private readonly PasswordGenerator generator;

        public PasswordGeneratorTests()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IDataEncryptionService>(new Base64EncryptionService());
            this.generator = new PasswordGenerator(container);
        }

        public void Dispose()
        {
            File.Delete(this.path);
        }

        [Fact]
        public void UnlockFileRoundTripGivesUserEmailAndTheSamePassword()
        {
            this.generator.CreateUnlockFile("jdoe,jdoe@example.com,636000000000000000,42", this.path);

            string userName;
            var password = this.generator.GeneratePasswordFromLockFile(this.path, out userName);

            Assert.Equal("jdoe", userName);
            Assert.Equal("jdoe@example.com", this.generator.GenerateEmailIdFromLockFile(this.path));
            Assert.False(string.IsNullOrEmpty(password));
            // Reading the same file a second time must give the same password, so the password
            // follows from the file contents.
            Assert.Equal(password, this.generator.GeneratePasswordFromLockFile(this.path));
        }

        [Fact]
        public void CorruptedUnlockFileIsRefused()
        {
            this.generator.CreateUnlockFile("jdoe,jdoe@example.com,636000000000000000,42", this.path);
            var lines = File.ReadAllLines(this.path);
            // The first line is replaced with another validly encoded record while the other lines
            // stay as they were. This must be detected as corruption, with the message taken from
            // the resource text.
            lines[0] = new Base64EncryptionService().EncryptData("admin,admin@example.com,636000000000000000,42");
            File.WriteAllLines(this.path, lines);

            var ex = Assert.Throws<Exception>(() => this.generator.GeneratePasswordFromLockFile(this.path));
            Assert.Equal(Ralsatra.GalteLin.Resources.ErrorMessages.GalteLin_UnLockFile_Corrupted, ex.Message);

            // A file with only its first two lines must also make reading the mail address throw.
            File.WriteAllLines(this.path, new[] { lines[0], lines[1] });
            Assert.Throws<Exception>(() => this.generator.GenerateEmailIdFromLockFile(this.path));
        }
    }
}
