using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// The plate (rack) file: the plate's id, its change records, its physical layout, the content
	/// of its positions and the logs of the processes that made it.
	/// </summary>
	[Serializable]
	[XmlRoot("PlateFile")]
	public class PlateFile : ObjectModelBase
	{
		/// <summary>
		/// Get-only lists created once; XmlSerializer fills the existing lists when reading.
		/// </summary>
		private readonly List<Modification> modifications = new List<Modification>();

		private readonly List<ProcessLog> processHistory = new List<ProcessLog>();

		public PlateFile()
		{
			PhysicalLayout = new PhysicalLayout();
			PlateContent = new PlateContent();
			OtherInfo = new DataExtensionCollection();
		}

		public PlateFile(string plateId, string description, PhysicalLayout physicalLayout)
			: this()
		{
			PlateId = plateId;
			Description = description;
			PhysicalLayout = physicalLayout;
		}

		/// <summary>
		/// The id by which plate files are found; the schema requires it.
		/// </summary>
		[XmlAttribute]
		public string PlateId { get; set; }

		[XmlAttribute]
		public string Description { get; set; }

		[XmlArrayItem("Modification")]
		public List<Modification> Modifications
		{
			get { return modifications; }
		}

		public PhysicalLayout PhysicalLayout { get; set; }

		public PlateContent PlateContent { get; set; }

		[XmlArrayItem("ProcessLog")]
		public List<ProcessLog> ProcessHistory
		{
			get { return processHistory; }
		}

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public bool ShouldSerializeModifications()
		{
			return Modifications.Any();
		}

		public bool ShouldSerializeProcessHistory()
		{
			return ProcessHistory.Any();
		}

		public new PlateFile DeepClone()
		{
			return (PlateFile)base.Clone();
		}

		public new PlateFile DeepCloneWithoutPersistenceInformation()
		{
			return (PlateFile)base.CloneWithoutPersistenceInformation();
		}
	}
}
