using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;


namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// Exception which is thrown when there is a problem with persisting an object.
    /// </summary> 
    [Serializable]
    public class PersistenceException : RalsatraException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PersistenceException()
        {
        }

        /// <summary>
        /// PersistenceException with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public PersistenceException(RalsatraMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// PersistenceException with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public PersistenceException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersistenceException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected PersistenceException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
