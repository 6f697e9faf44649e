using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// One position of a plate: its index and label, its row and column on a rectangular layout
	/// (0 otherwise) and its content.
	/// </summary>
	[Serializable]
	public class Position : ObjectModelBase
	{
		public Position()
		{
			Content = new PositionContent();
			OtherInfo = new DataExtensionCollection();
		}

		[CLSCompliant(false)]
		public Position(uint index, string label, PositionContent content)
			: this()
		{
			Index = index;
			Label = label;
			Content = content;
		}

		[CLSCompliant(false)]
		public Position(uint index, string label, uint row, uint column, PositionContent content)
			: this(index, label, content)
		{
			Row = row;
			Column = column;
		}

		[XmlAttribute]
		[CLSCompliant(false)]
		public uint Index { get; set; }

		[XmlAttribute]
		public string Label { get; set; }

		[XmlAttribute]
		[CLSCompliant(false)]
		public uint Row { get; set; }

		[XmlAttribute]
		[CLSCompliant(false)]
		public uint Column { get; set; }

		[XmlAttribute]
		public string PositionId { get; set; }

		[XmlAttribute]
		public PositionContentType ContentType { get; set; }

		[XmlAttribute]
		public string Description { get; set; }

		/// <summary>
		/// The most volume the output sample position takes, where the file gives it.
		/// </summary>
		[XmlAttribute]
		public double OSPMaxVolume { get; set; }

		/// <summary>
		/// Whether the file gives <see cref="OSPMaxVolume"/>; XmlSerializer sets it on reading.
		/// </summary>
		[XmlIgnore]
		public bool OSPMaxVolumeSpecified { get; set; }

		public PositionContent Content { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new Position DeepClone()
		{
			return (Position)base.Clone();
		}

		public new Position DeepCloneWithoutPersistenceInformation()
		{
			return (Position)base.CloneWithoutPersistenceInformation();
		}
	}
}
