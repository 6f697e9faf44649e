/*
 * Lists the encryption formats a setting can hold; None is the only member and the default.
 */
namespace DraviTec.CoreApp.ObjectModel.DataType
{
    public enum EncryptionFormat
    {
        None
    }
}
