/*
 * Extension methods that convert between the System.Xml.Linq XDocument and the DOM XmlDocument.
 * Each direction builds the target by streaming the source through a reader and loading the target
 * from it. Each reader is disposed once the load has finished.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Linq;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    public static class XmlDocumentExtensions
    {
        [SuppressMessage("Microsoft.Design", "CA1011", Justification = "AB: The usage of the XDocument type is on purpose.")]
        [SuppressMessage("Microsoft.Design", "CA1059", Justification = "AB: The usage of the XDocument type is on purpose.")]
        public static XmlDocument ToXmlDocument(this XDocument document)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // XmlDocument.Load reads the whole tree before the using block ends, so disposing the
            // reader afterwards leaves the result complete.
            using (XmlReader reader = document.CreateReader())
            {
                xmlDocument.Load(reader);
            }

            return xmlDocument;
        }

        [SuppressMessage("Microsoft.Design", "CA1059", Justification = "AB: The usage of the XmlDocument type is on purpose.")]
        public static XDocument ToXDocument(this XmlDocument xmlDocument)
        {
            using (XmlNodeReader nodeReader = new XmlNodeReader(xmlDocument))
            {
                // This moves past nodes before the root element, such as an XML declaration or
                // leading comments. XDocument.Load then starts at the root, so those nodes are not
                // copied.
                nodeReader.MoveToContent();
                return XDocument.Load(nodeReader);
            }
        }
    }
}
