using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// Exception which is thrown when there is a problem when a file is not accessible.
    /// </summary> 
    [Serializable]
    public class RalsatraServiceFileUnauthorizedException : RalsatraException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public RalsatraServiceFileUnauthorizedException()
        {
        }

        /// <summary>
        /// RalsatraServiceFileUnauthorizedException with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public RalsatraServiceFileUnauthorizedException(RalsatraMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// RalsatraServiceFileUnauthorizedException with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public RalsatraServiceFileUnauthorizedException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraServiceFileUnauthorizedException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected RalsatraServiceFileUnauthorizedException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
