namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    /// <summary>
    /// The information about integrity of a signed file with SQO Validator  signature.
    /// </summary>
    public class FileIntegrityInfo
    {
        /// <summary>
        /// Gets or sets the size of the payload of the file, in bytes.
        /// </summary>
        public long PayloadSizeInBytes { get; set; }

        /// <summary>
        /// Gets or sets integrity of the file, false means file is not signed or it is signed but integrity is broken.
        /// </summary>
        public bool Integrity { get; set; }

        /// <summary>
        /// Gets or sets the valid SQOValidator signature of the file.
        /// </summary>
        public string Signature { get; set; }
    }
}
