#region Using Directives

using System;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// Checks an entered PIN against the hashed PINs of a service login file.
    /// </summary>
    public class PinValidationService : IPinValidationService
    {
        #region Private Constants

        private const string AlgorithmType = "SHA256";

        #endregion

        #region IPinValidationService Members

        public bool IsPinValid(string enteredPin, ServiceLoginData deserializedServiceFile)
        {
            return this.GetPinIndex(enteredPin, deserializedServiceFile) >= 0;
        }

        /// <summary>
        /// Gives the position of the entered PIN's hash among the file's hashed PINs, or -1 when
        /// the file holds no such PIN.
        /// </summary>
        public int GetPinIndex(string enteredPin, ServiceLoginData deserializedServiceFile)
        {
            var hashedPin = this.GetHashedPin(enteredPin);
            return deserializedServiceFile.HashedPins.FindIndex(pin => string.Equals(pin, hashedPin, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Hashes the PIN as hex text, so a hash is compared ignoring the case of its letters.
        /// </summary>
        public string GetHashedPin(string enteredPin)
        {
            var hashAlgorithm = HashAlgorithm.Create(AlgorithmType);

            var hashedBytes = hashAlgorithm.ComputeHash(Encoding.Unicode.GetBytes(enteredPin));

            return BitConverter.ToString(hashedBytes).Replace("-", string.Empty);
        }

        #endregion
    }
}
