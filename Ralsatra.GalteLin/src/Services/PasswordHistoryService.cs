#region Using Directives

using System;
using System.Security.Cryptography;
using System.Text;
using Unity;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Resources;
using Ralsatra.GalteLin.Wrapper;

#endregion

namespace Ralsatra.GalteLin.Services
{
    /// <summary>
    /// Represents the password history service
    /// </summary>
    public class PasswordHistoryService : IPasswordHistoryService
    {
        #region Private Constants

        private const string AlgorithmType = "SHA256";
        private const int SaltSize = 16;

        #endregion

        #region Private Fields

        private readonly IMembershipWrapper membershipWrapper;
        private readonly IProfileBaseWrapper profileBaseWrapper;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <b>PasswordHistoryService</b> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="securityConfiguration">The security configuration.</param>
        public PasswordHistoryService(IUnityContainer container, ISecurityConfiguration securityConfiguration)
        {
            this.membershipWrapper = container.Resolve<IMembershipWrapper>();
            this.profileBaseWrapper = container.Resolve<IProfileBaseWrapper>();
            // Number of older passwords kept besides the current one.
            this.HistorySize = securityConfiguration.PasswordHistoryCount;
        }

        #endregion

        #region IPasswordHistoryService Members

        /// <summary>
        /// Gets the size of the history.
        /// </summary>
        /// <value>The size of the history.</value>
        public int HistorySize { get; private set; }

        /// <summary>
        /// Adds a new password to history.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public void AddPasswordToHistory(string userName, string password)
        {
            // Step 1 : Check if user exists
            var membershipUser = this.membershipWrapper.GetUser(userName);
            if (membershipUser == null)
            {
                throw new ArgumentException(TechnicalMessages.UserMngtServ_CantFindUser, userName);
            }

            var profileBase = this.profileBaseWrapper.Create(userName);

            // Step 2 : Get password history
            var passwordHistory = (PasswordHistory)profileBase.GetPropertyValue("PasswordHistory");

            // Step 3 : If password is already used then remove it from the list
            foreach (EncryptedPassword encryptedPassword in passwordHistory.Passwords)
            {
                // Each entry has its own salt, so the candidate is rehashed per entry. A match is
                // removed so the password is stored once and moves to the front.
                if (encryptedPassword.Password == CreatePasswordHash(password, encryptedPassword.Salt))
                {
                    passwordHistory.Passwords.Remove(encryptedPassword);
                    // Leaves the loop right after the removal, before the enumerator moves over
                    // the changed collection.
                    break;
                }
            }

            // Step 4 : Add new encrypted password
            var newEncryptedPassword = new EncryptedPassword();
            newEncryptedPassword.Salt = CreateSalt(SaltSize);
            newEncryptedPassword.Password = CreatePasswordHash(password, newEncryptedPassword.Salt);
            
            // Index 0 is the newest entry, which the trimming below relies on.
            passwordHistory.Passwords.Insert(0, newEncryptedPassword);

            // Keeps HistorySize + 1 entries: the current password plus HistorySize older ones.
            // With HistorySize 5, everything from index 6 on is dropped.
            while (passwordHistory.Passwords.Count > (this.HistorySize + 1))
            {
                passwordHistory.Passwords.RemoveAt(this.HistorySize + 1);
            }

            // Step 5 : Save changes to the profile
            profileBase.SetPropertyValue("PasswordHistory", passwordHistory);
            // Nothing is persisted until Save.
            profileBase.Save();
        }

        /// <summary>
        /// Checks if a password is already used.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public bool IsPasswordAlreadyUsed(string userName, string password)
        {
            // Step 1 : Check if user exists
            var membershipUser = this.membershipWrapper.GetUser(userName);
            if (membershipUser == null)
            {
                throw new ArgumentException(TechnicalMessages.UserMngtServ_CantFindUser, userName);
            }

            var profileBase = this.profileBaseWrapper.Create(userName);

            // Step 2 : Get password history
            var passwordHistory = (PasswordHistory)profileBase.GetPropertyValue("PasswordHistory");

            // Step 3 : Check if password is already used
            foreach (EncryptedPassword encryptedPassword in passwordHistory.Passwords)
            {
                // The current password at index 0 is included, so reusing it also counts as used.
                if (encryptedPassword.Password == CreatePasswordHash(password, encryptedPassword.Salt))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Private Methods

        private static string CreateSalt(int size)
        {
            // 16 bytes from a cryptographic generator give a 24-character Base64 salt.
            var rng = new RNGCryptoServiceProvider();
            var buffer = new byte[size];
            rng.GetBytes(buffer);
            return Convert.ToBase64String(buffer);
        }

        private static string CreatePasswordHash(string password, string salt)
        {
            // Hash input is the UTF-16 bytes of password then salt. Stored hashes only match while
            // this stays the same.
            var saltyPassword = password + salt;

            HashAlgorithm hashAlgorithm = HashAlgorithm.Create(AlgorithmType);

            var data = Encoding.Unicode.GetBytes(saltyPassword);

            var hashedBytes = hashAlgorithm.ComputeHash(data);

            // 32 SHA-256 bytes give 44 Base64 characters.
            var hashedSaltyPassword = Convert.ToBase64String(hashedBytes);
            return hashedSaltyPassword;
        }

        #endregion
    }
}
