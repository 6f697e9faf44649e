/*
 * Holds the positions of a plate, with extra data, for XML exchange. Each position is written as a
 * repeated Position element, and OtherInfo is written only when it has entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// The positions of a plate with what each one holds.
	/// </summary>
	[Serializable]
	public class PlateContent : ObjectModelBase
	{
		public PlateContent()
		{
			// Both collections start non-null, so callers can add to them without a null check. A
			// setter can still replace them with null.
			Positions = new List<Position>();
			OtherInfo = new DataExtensionCollection();
		}

		[XmlElement("Position")]
		public List<Position> Positions { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		/// <summary>
		/// XmlSerializer finds this method by its name pattern. Returning false, for a null or
		/// empty collection, leaves out the OtherInfo element.
		/// </summary>
		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new PlateContent DeepClone()
		{
			return (PlateContent)base.Clone();
		}

		public new PlateContent DeepCloneWithoutPersistenceInformation()
		{
			return (PlateContent)base.CloneWithoutPersistenceInformation();
		}
	}
}
