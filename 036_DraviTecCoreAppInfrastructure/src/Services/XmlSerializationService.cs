using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Internationalization;
using Messages = DraviTec.CoreApp.Infrastructure.Resources.Messages;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Writes objects to XML files and reads them back; a signed file carries the checksum of
    /// <see cref="TalritroSignerService"/> after its document.
    /// </summary>
    public class XmlSerializationService : IXmlSerializationService
    {
        private readonly ITalritroSignerService signerService;

        public XmlSerializationService()
            : this(new TalritroSignerService())
        {
        }

        public XmlSerializationService(ITalritroSignerService signerService)
        {
            this.signerService = signerService;
        }

        public void Serialize<T>(T item, string filePath, bool sign)
        {
            string content;
            using (StringWriter writer = new Utf8StringWriter())
            {
                new XmlSerializer(item.GetType()).Serialize(writer, item);
                content = writer.ToString();
            }

            if (sign)
            {
                content += this.signerService.GetTalriTroSignatureLine(content);
            }

            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            File.WriteAllText(filePath, content, new UTF8Encoding(false));
        }

        public T Deserialize<T>(string filePath, bool ignoreSignature)
        {
            string content = File.ReadAllText(filePath, Encoding.UTF8);
            if (!ignoreSignature)
            {
                bool signatureValid;
                try
                {
                    signatureValid = this.signerService.VerifySignature(filePath);
                }
                catch (SignatureNotFoundException exception)
                {
                    throw new XmlSerializationServiceException(new RalsatraMessage(Messages.MessageKeys.XmlSerialization_UnauthorisedChanges_msg), exception);
                }

                if (!signatureValid)
                {
                    throw new XmlSerializationServiceException(new RalsatraMessage(Messages.MessageKeys.XmlSerialization_UnauthorisedChanges_msg));
                }
            }

            try
            {
                using (StringReader reader = new StringReader(this.signerService.StripSignature(content)))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException exception)
            {
                throw new XmlSerializationServiceException(new RalsatraMessage(Messages.MessageKeys.XmlSerialization_InvalidDocument_msg), exception);
            }
        }

        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
