namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Writes objects to XML files and reads them back.
    /// </summary>
    public interface IXmlSerializationService
    {
        /// <summary>
        /// Writes <paramref name="item"/> to <paramref name="filePath"/>; with
        /// <paramref name="sign"/> the file gets a checksum, so changes made outside the
        /// application are found when it is read.
        /// </summary>
        void Serialize<T>(T item, string filePath, bool sign);

        /// <summary>
        /// Reads a <typeparamref name="T"/> from <paramref name="filePath"/>. Unless
        /// <paramref name="ignoreSignature"/> is set, a file that carries a checksum must match it.
        /// </summary>
        T Deserialize<T>(string filePath, bool ignoreSignature);
    }
}
