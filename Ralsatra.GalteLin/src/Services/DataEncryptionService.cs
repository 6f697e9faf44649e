#region Using Directives

using System;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// Encrypts the data of unlock files with the data protection of the machine, so no key is
    /// kept in the code and only this computer can read them back.
    /// </summary>
    public class DataEncryptionService : IDataEncryptionService
    {
        #region IDataEncryptionService Members

        public string EncryptData(string originalData)
        {
            var encryptedBytes = ProtectedData.Protect(Encoding.Unicode.GetBytes(originalData), null, DataProtectionScope.LocalMachine);

            // Base 64 keeps the encrypted data on the one line the unlock file gives it.
            return Convert.ToBase64String(encryptedBytes);
        }

        public string DecryptData(string encryptedData)
        {
            var decryptedBytes = ProtectedData.Unprotect(Convert.FromBase64String(encryptedData), null, DataProtectionScope.LocalMachine);

            return Encoding.Unicode.GetString(decryptedBytes);
        }

        #endregion
    }
}
