/*
 * Writes and reads a three-line unlock file and derives a short password from it. CreateUnlockFile
 * encrypts the given text with the container's IDataEncryptionService. It then writes the
 * ciphertext, a salt taken from that ciphertext, and a SHA256 hash of the two. Both readers first
 * check that hash, then decrypt the first line and split it on commas: the first field is the user
 * name and the second the email. The password is a shortened Base64 SHA256 hash of the decrypted
 * text, salted with bytes of that same text, so a given file always yields the same password.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Unity;
using ErrorMessages = Ralsatra.GalteLin.Resources.ErrorMessages;

#endregion

namespace Ralsatra.GalteLin.Services
{
    public class PasswordGenerator : IPasswordGenerator
    {
        #region Private Constants

        private const string AlgorithmType = "SHA256";
        private const int MaxPasswordLength = 12;

        #endregion
        #region Private Fields
        private readonly IUnityContainer container;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// The container is kept so that IDataEncryptionService is resolved on each call rather
        /// than once at construction.
        /// </summary>
        public PasswordGenerator(IUnityContainer container)
        {
            this.container = container;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the hash.
        /// </summary>
        private string CreateHash(string password, string salt)
        {

            // The salt goes after the password, and the result is hashed as UTF-16 bytes, so equal
            // inputs always give the same Base64 hash.
            var saltyPassword = password + salt;

            var hashAlgorithm = HashAlgorithm.Create(AlgorithmType);

            var data = Encoding.Unicode.GetBytes(saltyPassword);

            var hashedBytes = hashAlgorithm.ComputeHash(data);

            var hashedSaltyPassword = Convert.ToBase64String(hashedBytes);
            return hashedSaltyPassword;
        }
#endregion
        #region Public Methods

        public string GeneratePasswordFromLockFile(string pathOfFile)
        {
            string userName = string.Empty;
            // The user name is read but thrown away by this overload.
            return GeneratePasswordFromLockFile(pathOfFile, out userName);
        }

        public string GeneratePasswordFromLockFile(string pathOfFile, out string userName)
        {
          
            // The check reads the file, and the lines below read it again; a missing file makes
            // File.OpenText throw inside the check.
            if (IsFileCorrupted(pathOfFile))
                throw new Exception(ErrorMessages.GalteLin_UnLockFile_Corrupted);
            
          
            var fileContent = new List<string>();
            using (StreamReader sr = File.OpenText(pathOfFile))
            {
                string s = string.Empty;
                while ((s = sr.ReadLine()) != null)
                {
                    fileContent.Add(s);
                }
            }
            string plainPassword=this.container.Resolve<IDataEncryptionService>().DecryptData(fileContent[0]);
            // Without a comma, Split returns one element, so the whole decrypted text becomes the
            // user name.
            userName = plainPassword.Split(',')[0];
            // The salt comes from the decrypted text itself, so it needs no random data or
            // storage.
            string salt = CreateSalt(plainPassword);


            return EncryptPassword(plainPassword, salt);
        }



        private string EncryptPassword(string plaintext, string passwordSalt)
        {
            var encryptedPassword = CreateHash(plaintext, passwordSalt);

            // SHA256 gives 32 bytes, which Base64 turns into 44 characters, so every hash passes
            // this test.
            if (encryptedPassword.Length > MaxPasswordLength)
            {
                return encryptedPassword.Substring(0, MaxPasswordLength - 1);
            }
            return encryptedPassword;
         
        }
        private string CreateSalt(string plainPassword)
        {
            var hashedSalt = GetBytes(plainPassword);

            //Convert the bytes to a base 64 strings because the password hash might not fit in a 
            //string.
            var saltAsString = Convert.ToBase64String(hashedSalt);

            return saltAsString;
        }

        /// <summary>
        /// Copies the first 15 bytes of the UTF-16 characters, which is seven whole characters and
        /// one byte of the eighth. Strings shorter than eight characters make BlockCopy throw. The
        /// 15 bytes become 20 Base64 characters.
        /// </summary>
        private byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[15];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, 15);
            return bytes;
        }

        public void CreateUnlockFile(string data,string selectedFilePath)
        {
            if (selectedFilePath == null || selectedFilePath.Length <= 0)
                throw new ArgumentNullException("selectedFilePath");

            if (data == null || data.Length <= 0)
                throw new ArgumentNullException("data");

            string encryptedData=this.container.Resolve<IDataEncryptionService>().EncryptData(data);

            // This salt is built from the ciphertext, so the ciphertext must be at least eight
            // characters long.
            string saltStr = CreateSalt(encryptedData);
       
                        
            // File.CreateText overwrites any existing file. The order of the three lines is the
            // format that IsFileCorrupted and the readers expect.
            using (StreamWriter sw = File.CreateText(selectedFilePath))
            {
                sw.WriteLine(encryptedData);
                sw.WriteLine(saltStr);
                sw.WriteLine(CreateHash(encryptedData, saltStr));
            }
          
        }

        private bool IsFileCorrupted(string pathofFile)
        {
            var fileContent = new List<string>();
            using (StreamReader sr = File.OpenText(pathofFile))
            {
                string s = string.Empty;
                while ((s = sr.ReadLine()) != null)
                {
                    fileContent.Add(s);
                }
            }

            // With fewer than three lines there is no hash to check; lines after the third are
            // ignored.
            if (fileContent.Count < 3)
            {
                return true;
            }

            // Recomputes the hash of line one, using line two as the salt, and compares it with
            // line three.
            if (CreateHash(fileContent[0], fileContent[1]) != fileContent[2])
            {
                return true;
            }
            return false;
        }


        public string GenerateEmailIdFromLockFile(string pathOfFile)
        {
            string email = string.Empty;
            if (IsFileCorrupted(pathOfFile))
                throw new Exception(ErrorMessages.GalteLin_UnLockFile_Corrupted);


            var fileContent = new List<string>();
            using (StreamReader sr = File.OpenText(pathOfFile))
            {
                string s = string.Empty;
                while ((s = sr.ReadLine()) != null)
                {
                    fileContent.Add(s);
                }
            }
            string plainPassword = this.container.Resolve<IDataEncryptionService>().DecryptData(fileContent[0]);
            // Throws IndexOutOfRangeException when the decrypted text has no comma.
            email = plainPassword.Split(',')[1];            
            return email;
        }
        #endregion
    }
}
