namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Defines that class of helper methods for dealing with XMLD signatures.
    /// </summary>
    internal static class XmlDsig
    {
        /// <summary>
        /// The ID that will be assigned to the element of the context containing the payload.
        /// </summary>
        public const string PayloadNodeId = "payload";

        /// <summary>
        /// Signs the document.
        /// </summary>
        /// <param name="originalDocument">The original document.</param>
        /// <param name="key">The key.</param>
        /// <returns>The signed document.</returns>
        public static XDocument SignDocument(XDocument originalDocument, RSA key)
        {
            // A document without a root is rejected before any conversion.
            if (originalDocument.Root == null)
            {
                throw new ArgumentException(Resources.TechnicalMessages.XmlSignatureService_InvalidXmlDocumentNoRootElementFound,
                    nameof(originalDocument));
            }

            var signature = GetSignature(originalDocument, key);
            var signedDocument = GetSignedDocument(signature);
            VerifySignature(signedDocument, key);
            return signedDocument;
        }

        /// <summary>
        /// Verifies the signature.
        /// </summary>
        /// <param name="signedDocument">The signed document.</param>
        /// <param name="key">The key.</param>
        /// <returns>A value that indicates whether the signature is valid.</returns>
        public static bool VerifySignature(XNode signedDocument, RSA key)
        {
            // The document is loaded exactly as GetXmlDocument loads it, so the bytes checked
            // match the bytes that were signed.
            var signedDocumentAsXml = new XmlDocument { PreserveWhitespace = true };
            signedDocumentAsXml.LoadXml(signedDocument.ToString(SaveOptions.DisableFormatting));

            if (signedDocumentAsXml.DocumentElement == null)
            {
                throw new InvalidOperationException(Resources.TechnicalMessages.XmlSignatureService_InvalidXmlDocumentNoRootElementFound);
            }

            var signedXml = new SignedXml(signedDocumentAsXml);
            // The root itself must be the ds:Signature element, which is the shape
            // GetSignedDocument produces.
            signedXml.LoadXml(signedDocumentAsXml.DocumentElement);
            // The signature is checked against the supplied key, not the key embedded in KeyInfo.
            return signedXml.CheckSignature(key);
        }

        /// <summary>
        /// Gets the signature.
        /// </summary>
        /// <param name="originalDocument">The original document.</param>
        /// <param name="key">The key.</param>
        /// <returns>Signed XML.</returns>
        /// <exception cref="System.InvalidOperationException">If the document is not valid.</exception>
        private static SignedXml GetSignature(XNode originalDocument, RSA key)
        {
            var originalDocumentAsXml = GetXmlDocument(originalDocument);

            if (originalDocumentAsXml.DocumentElement == null)
            {
                throw new InvalidOperationException(Resources.TechnicalMessages.XmlSignatureService_InvalidXmlDocumentNoRootElementFound);
            }

            var signedXml = new SignedXml(originalDocumentAsXml);
            // The root element is wrapped in a ds:Object with Id "payload", so the signature
            // envelops the payload instead of being inserted into it. The reference added below
            // must point at this same Id.
            var dataObject = new DataObject(PayloadNodeId, string.Empty, string.Empty, originalDocumentAsXml.DocumentElement);

            signedXml.AddReference(GetSignatureReference());
            signedXml.AddObject(dataObject);
            signedXml.SigningKey = key;
            var keyInfo = new KeyInfo();
            // The public key is embedded in KeyInfo so the signed document carries it.
            keyInfo.AddClause(new RSAKeyValue(key));
            signedXml.KeyInfo = keyInfo;
            // Canonicalization includes comments, both here and in the reference transform.
            // Adding, removing or editing a comment in the payload therefore makes the signature
            // invalid.
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NWithCommentsTransformUrl;
            signedXml.ComputeSignature();
            return signedXml;
        }

        /// <summary>
        /// Gets the XML document.
        /// </summary>
        /// <param name="originalDocument">The original document.</param>
        /// <returns>The XML document.</returns>
        private static XmlDocument GetXmlDocument(XNode originalDocument)
        {
            // Whitespace is kept and formatting is disabled because whitespace text nodes are part
            // of the digested content. Reformatting would change the digest.
            var originalDocumentAsXml = new XmlDocument { PreserveWhitespace = true };
            originalDocumentAsXml.LoadXml(originalDocument.ToString(SaveOptions.DisableFormatting));
            return originalDocumentAsXml;
        }

        /// <summary>
        /// Gets the signature reference.
        /// </summary>
        /// <returns>The signature reference.</returns>
        private static Reference GetSignatureReference()
        {
            // The "#payload" fragment has to match the Id given to the DataObject. Changing
            // PayloadNodeId on one side only leaves the reference without a target.
            var reference = new Reference($"#{PayloadNodeId}");
            reference.AddTransform(new XmlDsigExcC14NWithCommentsTransform());
            return reference;
        }

        /// <summary>
        /// Gets the signed document.
        /// </summary>
        /// <param name="signedXml">The signed XML.</param>
        /// <returns>The signed document.</returns>
        private static XDocument GetSignedDocument(SignedXml signedXml)
        {
            // The result is the Signature element alone, with the payload nested inside its
            // Object.
            string signedDocumentAsXml = signedXml.GetXml().OuterXml;
            var signedDocument = XDocument.Parse(signedDocumentAsXml, LoadOptions.PreserveWhitespace);
            return signedDocument;
        }
    }
}
