namespace Ralsatra.GalteLin.Services
{
    public interface IPasswordGenerator
    {
        /// <summary>
        /// Writes the encrypted data to an unlock file, with a salt and a hash that guard it.
        /// </summary>
        void CreateUnlockFile(string data, string selectedFilePath);
        /// <summary>
        /// Reads an unlock file and gives the temporary password it stands for.
        /// </summary>
        string GeneratePasswordFromLockFile(string pathOfFile);
    }
}
