using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// Exception which is thrown when there is a problem when a file is not found.
    /// </summary> 
    [Serializable]
    public class RalsatraServiceFileNotFoundException : RalsatraException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public RalsatraServiceFileNotFoundException()
        {
        }

        /// <summary>
        /// RalsatraServiceFileNotFoundException with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public RalsatraServiceFileNotFoundException(RalsatraMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// RalsatraServiceFileNotFoundException with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public RalsatraServiceFileNotFoundException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraServiceFileNotFoundException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected RalsatraServiceFileNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
