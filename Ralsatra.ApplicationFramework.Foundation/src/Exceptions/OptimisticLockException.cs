using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Exceptions
{
    /// <summary>
    /// Exception thrown when there is an Optimistic Lock.
    /// </summary>
    /// <since>1.2.4</since>
    [Serializable]
    public class OptimisticLockException : PersistenceException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OptimisticLockException()
        {
        }

        /// <summary>
        /// OptimisticLockException with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public OptimisticLockException(RalsatraMessageBase message)
            : base(message)
        {
        }

        /// <summary>
        /// OptimisticLockException with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public OptimisticLockException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OptimisticLockException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected OptimisticLockException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
