using System;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.Infrastructure.Exceptions
{
    /// <summary>
    /// A file the <see cref="Services.IXmlSerializationService"/> reads is not a valid document of
    /// the expected type, or was changed outside the application.
    /// </summary>
    [Serializable]
    public class XmlSerializationServiceException : RalsatraException
    {
        public XmlSerializationServiceException(RalsatraMessageBase message)
            : base(message)
        {
        }

        public XmlSerializationServiceException(RalsatraMessageBase message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected XmlSerializationServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
