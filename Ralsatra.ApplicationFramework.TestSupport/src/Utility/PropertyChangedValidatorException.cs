namespace Ralsatra.ApplicationFramework.TestSupport.Utility
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception for PropertyChangedValidator
    /// </summary>
    [Serializable]    
    public class PropertyChangedValidatorException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangedValidatorException"/> class.
        /// </summary>
        public PropertyChangedValidatorException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangedValidatorException"/> class.
        /// </summary>
        /// <param name="serializationInfo">Serialization information</param>
        /// <param name="streamingContext">Streaming context</param>
        protected PropertyChangedValidatorException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangedValidatorException"/> class.
        /// </summary>
        /// <param name="message">Message</param>
        public PropertyChangedValidatorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangedValidatorException"/> class.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        public PropertyChangedValidatorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
