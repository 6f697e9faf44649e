/*
 * Makes a list of interface-typed liquid handling methods XML-serializable by writing each item as
 * its own element. Each element records the item's concrete runtime type.
 */
namespace DraviTec.CoreEngine.Infrastructure.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Needed.")]
    public class ListOfILiquidHandlingMethod : List<ILiquidHandlingMethod>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            // Returning null is the usual IXmlSerializable convention when no schema is supplied.
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (ILiquidHandlingMethod item in this)
            {
                writer.WriteStartElement("LiquidHandlingMethodElement");
                // The element type of the list is an interface, so the assembly-qualified name
                // records which concrete class was written.
                writer.WriteAttributeString("Type", item.GetType().AssemblyQualifiedName);
                // A serializer is built for each item's runtime type, so a list that mixes classes
                // writes each item with its own fields.
                System.Xml.Serialization.XmlSerializer valueSerializer = new XmlSerializer(item.GetType());
                valueSerializer.Serialize(writer, item);
                writer.WriteEndElement();
            }
        }
    }
}
