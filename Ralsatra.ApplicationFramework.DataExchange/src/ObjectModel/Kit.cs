/*
 * Describes a kit by identifier, optional name, lot and expiry date, with extension data in
 * OtherInfo. Every constructor chains into the parameterless one, so OtherInfo exists before the
 * fields are set.
 */
using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class Kit : ObjectModelBase
	{
		public Kit()
		{
			OtherInfo = new DataExtensionCollection();
		}

		/// <summary>
		/// Leaves Name null by passing null to the four-argument constructor.
		/// </summary>
		public Kit(string kitId, string lot, DateTime expiryDate)
			: this(kitId, null, lot, expiryDate)
		{
		}

		public Kit(string kitId, string name, string lot, DateTime expiryDate)
			: this()
		{
			KitId = kitId;
			Name = name;
			Lot = lot;
			ExpiryDate = expiryDate;
		}

		[XmlAttribute]
		public string KitId { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string Lot { get; set; }

		[XmlAttribute]
		public DateTime ExpiryDate { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			// A null or empty OtherInfo is left out of the XML.
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new Kit DeepClone()
		{
			// Casts the base Clone result back to Kit.
			return (Kit)base.Clone();
		}

		public new Kit DeepCloneWithoutPersistenceInformation()
		{
			return (Kit)base.CloneWithoutPersistenceInformation();
		}
	}
}
