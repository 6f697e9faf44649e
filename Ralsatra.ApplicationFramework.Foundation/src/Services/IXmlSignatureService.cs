/*
 * Declares signing and checking of XML signatures with an RSA key, for in-memory documents or for
 * files by path. ValidateAndStripSignature returns whether the signature is valid and hands back
 * the unsigned document through its out parameter.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Services
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;
    using System.Xml.Linq;

    public interface IXmlSignatureService
    {
        /// <summary>
        /// The in-memory overload returns a document, while the file-path overload returns nothing.
        /// </summary>
        XDocument SignXmlDocument(XDocument xmlDocument, RSA key);

        void SignXmlDocument(string filePath, RSA key);

        bool IsSignatureValid(XDocument xmlDocument, RSA key);

        bool IsSignatureValid(string filePath, RSA key);

        XDocument StripSignature(XDocument xmlDocument);

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1021", 
            Justification =
                "OL: In this case the out parameter is intended to inform the client about a successful validation and provide him the stripped document.")]
        bool ValidateAndStripSignature(XDocument xmlDocument, RSA key, out XDocument xmlDocumentWithoutSignature);
    }
}
