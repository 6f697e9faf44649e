using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// Exception thrown when XML text is not according to the schema.
    /// </summary>
    [Serializable]
    public class InvalidXMLDataException : RalsatraException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public InvalidXMLDataException()
        {
        }

        /// <summary>
        /// Exception with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public InvalidXMLDataException(RalsatraMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// Exception with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public InvalidXMLDataException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidXMLDataException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected InvalidXMLDataException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
