using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;


namespace Ralsatra.ApplicationFramework.Foundation.Exceptions 
{
    /// <summary>
    /// Exception which is thrown when there is a problem in SignatureService.
    /// </summary>
    [Serializable]
    public class SignatureNotFoundException : RalsatraException 
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SignatureNotFoundException()
        {
        }

        /// <summary>
        /// SignatureNotFoundException with a message passed.
        /// </summary>
        /// <param name="message">Error message.</param>
        public SignatureNotFoundException(RalsatraMessageBase message) : 
            base(message) 
        {
        }

        /// <summary>
        /// SignatureNotFoundException with error message and Inner Exception as a parameter.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Exception to be wrapped.</param>
        public SignatureNotFoundException(RalsatraMessageBase message,
                                          Exception innerException) : 
            base(message, innerException) 
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureNotFoundException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected SignatureNotFoundException(SerializationInfo serializationInfo,
                                             StreamingContext streamingContext)
            : base(serializationInfo, streamingContext) 
        {
        }
    }
}
