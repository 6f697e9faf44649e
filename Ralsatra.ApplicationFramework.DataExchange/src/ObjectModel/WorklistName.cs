/*
 * Wraps one worklist name string with optional extension data and typed clone methods over the
 * ObjectModelBase cloning.
 */
using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class WorklistName : ObjectModelBase
	{
		public WorklistName()
		{
			OtherInfo = new DataExtensionCollection();
		}

		/// <summary>
		/// This Name is a plain string property, not the trimmed and validated Name of Base, so
		/// null or empty values are stored as given.
		/// </summary>
		public WorklistName(string name)
		{
			Name = name;
			OtherInfo = new DataExtensionCollection();
		}

		[XmlAttribute]
		public string Name { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			// Returning false makes XmlSerializer skip OtherInfo for a null or empty collection.
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new WorklistName DeepClone()
		{
			return (WorklistName)base.Clone();
		}

		public new WorklistName DeepCloneWithoutPersistenceInformation()
		{
			return (WorklistName)base.CloneWithoutPersistenceInformation();
		}
	}
}
