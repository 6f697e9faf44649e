/*
 * Declares a pair of string operations that encrypt data and decrypt it again.
 */
namespace Ralsatra.GalteLin.Services
{
    public interface IDataEncryptionService
    {
        string EncryptData(string originalData);
        string DecryptData(string encryptedData);
    }
}
