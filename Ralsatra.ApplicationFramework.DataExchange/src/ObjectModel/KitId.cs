/*
 * Wraps a single kit identifier string together with optional extension data.
 */
using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class KitId : ObjectModelBase
	{
		public KitId()
		{
			OtherInfo = new DataExtensionCollection();
		}

		/// <summary>
		/// Sets OtherInfo itself instead of chaining, so both constructors start with an empty
		/// collection.
		/// </summary>
		public KitId(string id)
		{
			Id = id;
			OtherInfo = new DataExtensionCollection();
		}

		[XmlAttribute]
		public string Id { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			// Lets XmlSerializer skip the OtherInfo element when it is null or has no items.
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new KitId DeepClone()
		{
			return (KitId)base.Clone();
		}

		public new KitId DeepCloneWithoutPersistenceInformation()
		{
			return (KitId)base.CloneWithoutPersistenceInformation();
		}
	}
}
