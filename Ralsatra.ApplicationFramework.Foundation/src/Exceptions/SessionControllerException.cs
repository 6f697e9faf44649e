using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;


namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// Exception which is thrown when there is a problem in SessionController.
    /// </summary>
    [Serializable]
    public class SessionControllerException : RalsatraException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SessionControllerException()
        {
        }

        /// <summary>
        /// SessionControllerException with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public SessionControllerException(RalsatraMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// SessionControllerException with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public SessionControllerException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionControllerException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected SessionControllerException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
