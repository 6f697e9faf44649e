using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;

// ReSharper disable CheckNamespace
namespace Ralsatra.ApplicationFramework.Foundation.Services
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Service class that provides methods to append an XML Signature to an XML file.
  /// </summary>
  public class XmlSignatureService : IXmlSignatureService
  {
    /// <summary>
    /// The logger for this class
    /// </summary>
    private readonly IRalsatraLoggerFacade logger;

    /// <summary>
    /// Class constructor that takes a logger from the IoC container for writing log messages.
    /// </summary>
    /// <param name="loggerFacade">The logger that will be written to.</param>
    public XmlSignatureService(IRalsatraLoggerFacade loggerFacade)
    {
      this.logger = loggerFacade;
    }

    #region Signing

    /// <summary>
    /// Create an XML digital signature for an XML Document using an RSA key.
    /// </summary>
    /// <param name="xmlDocument">XML Document to be signed.</param>
    /// <param name="key">RSA key for signing the XML Digital Signature</param>
    /// <returns>An XDocument containing the original XML Document and a digital signature.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the XML Document is null and when an RSA key is null</exception>
    public XDocument SignXmlDocument(XDocument xmlDocument, RSA key)
    {
      if (xmlDocument == null)
      {
        throw new ArgumentNullException("xmlDocument");
      }
      else if (key == null)
      {
        throw new ArgumentNullException("key");
      }

      return XmlDsig.SignDocument(xmlDocument, key);
    }

    /// <summary>
    /// Create an XML digital signature for an XML File using an RSA key.
    /// </summary>
    /// <param name="filePath">File path to an XML File to be signed.</param>
    /// <param name="key">RSA key for signing the XML Digital Signature</param>
    /// <exception cref="ArgumentNullException">Thrown when the <code>filePath</code> is null or when an RSA key is null</exception>
    public void SignXmlDocument(string filePath, RSA key)
    {
      if (filePath == null)
      {
        throw new ArgumentNullException("filePath");
      }
      else if (key == null)
      {
        throw new ArgumentNullException("key");
      }

      // Whitespace is preserved on load and not reformatted on save, so the file written matches
      // the document that was signed.
      var originalContent = XDocument.Load(filePath, LoadOptions.PreserveWhitespace);
      var signedContent = this.SignXmlDocument(originalContent, key);
      // The file is overwritten in place; no copy of the unsigned content is kept.
      signedContent.Save(filePath, SaveOptions.DisableFormatting);
    }

    #endregion Signing

    #region Verification

    /// <summary>
    /// Verifies the XML Digital Signature and returns a value indicating if it is valid or not.
    /// </summary>
    /// <param name="xmlDocument">XDocument containing an XML Digital Signature to be verified.</param>
    /// <param name="key">RSA key used to verify the XML Digital Signature</param>
    /// <returns>A Boolean value indicating whether the signature is valid.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the XML Document is null and when an RSA key is null</exception>
    public bool IsSignatureValid(XDocument xmlDocument, RSA key)
    {
      if (xmlDocument == null)
      {
        throw new ArgumentNullException("xmlDocument");
      }
      else if (key == null)
      {
        throw new ArgumentNullException("key");
      }

      return Utility.XmlDsig.VerifySignature(xmlDocument, key);
    }

    /// <summary>
    /// Verifies the XML Digital Signature and returns a value indicating if it is valid or not.
    /// </summary>
    /// <param name="filePath">File path to an XML File containing an XML Digital Signature to be verified.</param>
    /// <param name="key">RSA key used to verify the XML Digital Signature</param>
    /// <returns>A Boolean value indicating whether the signature is valid.</returns>
    /// <exception cref="ArgumentNullException">Thrown when a <code>filePath</code> is null or when an RSA key is null</exception>
    public bool IsSignatureValid(string filePath, RSA key)
    {
      if (filePath == null)
      {
        throw new ArgumentNullException("filePath");
      }
      else if (key == null)
      {
        throw new ArgumentNullException("key");
      }

      // Loaded with PreserveWhitespace, the same as the signing path, so whitespace nodes read
      // back match those written.
      return this.IsSignatureValid(XDocument.Load(filePath, LoadOptions.PreserveWhitespace), key);
    }

    /// <summary>
    /// Strips off the XML Digital Signature and returns an XDocument with the object that was signed.
    /// </summary>
    /// <param name="xmlDocument">XDocument containing an XML Digital Signature that will be stripped off.</param>
    /// <returns>An XDocument with the object that was signed (excludes the signature).</returns>
    /// <exception cref="ArgumentNullException">Thrown when the XML Document is null.</exception>
    /// <remarks>This will not affect the original document.</remarks>
    public XDocument StripSignature(XDocument xmlDocument)
    {
      if (xmlDocument == null)
      {
        throw new ArgumentNullException("xmlDocument");
      }
      if (xmlDocument.Root != null)
      {
        // Only a direct child of the root named Object in the xmldsig namespace is considered, and
        // only the first such element.
        XElement xmlObjectElement = xmlDocument.Root.Elements(XName.Get("Object", "http://www.w3.org/2000/09/xmldsig#")).FirstOrDefault();
        if (xmlObjectElement != null)
        {
          // Only the first child element of Object becomes the new root; any further children are
          // dropped, and an Object with no child element makes First throw
          // InvalidOperationException.
          return new XDocument(xmlObjectElement.Elements().First());
        }
        else
        {
          // Don't fail if there is no signature, just return the input doc
          return new XDocument(xmlDocument);
        }
      }
      else
      {
        // Copying the document means the caller's instance is never changed by this method, even
        // when nothing is stripped.
        return new XDocument(xmlDocument);
      }
    }

    #endregion Verification

    #region Verification and Stripping

    /// <summary>
    /// Validates the XML Digital Signature and Strips it off.
    /// </summary>
    /// <param name="xmlDocument">XML document with XML Digital Signature to be validatedn and stripped.</param>
    /// <param name="key">RSA key used to verify the XML Digital Signature</param>
    /// <param name="xmlDocumentWithoutSignature">The stripped XML document if valid. Otherwise null.</param>
    /// <returns>
    /// <c>true</c> if the XML Digital signature is valid and was stripped.<br/>
    /// <c>false</c> if the XML Digital signature is not valid. The original document can be retrieved by using <code>StripSignature(xmlDocument)</code>.<br/>
    /// </returns>
    /// <exception cref="ArgumentNullException">Thrown when the XML Document is null and when an RSA key is null</exception>
    /// <remarks>The original document will never be modified.</remarks>
    public bool ValidateAndStripSignature(XDocument xmlDocument, RSA key, out XDocument xmlDocumentWithoutSignature)
    {
      // Set before the argument checks, so the out value is null on every false return and
      // whenever an exception is thrown.
      xmlDocumentWithoutSignature = null;

      if (xmlDocument == null)
      {
        throw new ArgumentNullException("xmlDocument");
      }
      else if (key == null)
      {
        throw new ArgumentNullException("key");
      }

      // Stripping happens only after the signature has been validated against the given key.
      if (this.IsSignatureValid(xmlDocument, key))
      {
        xmlDocumentWithoutSignature = this.StripSignature(xmlDocument);
        return true;
      }
      else
      {
        return false;
      }
    }

    #endregion Verification and Stripping
  }
}
