/*
 * Records one change to data: when it happened, who made it, on which system and with which
 * software, an optional comment and changed parameter, a list of references, and extension data in
 * OtherInfo. The references list is created with the object and exposed without a setter, so
 * callers and XmlSerializer add to that list rather than replace it. Both ShouldSerialize methods
 * keep empty collections out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class Modification : ObjectModelBase
	{
		/// <summary>
		/// Readonly, so each Modification keeps one list for its lifetime, and AddReference fills
		/// this same instance.
		/// </summary>
		private readonly List<Reference> references = new List<Reference>();

		public Modification()
		{
			OtherInfo = new DataExtensionCollection();
		}

		/// <summary>
		/// Parameter is not among the arguments and stays null until it is set.
		/// </summary>
		public Modification(
			DateTime timestamp,
			string @operator,
			string comment,
			string system,
			string serialNumber,
			string software,
			string softwareVersion) : this()
		{
			TimeStamp = timestamp;
			Operator = @operator;
			Comment = comment;
			System = system;
			SerialNumber = serialNumber;
			Software = software;
			SoftwareVersion = softwareVersion;
		}

		[XmlAttribute]
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "JoDo: naming is intended", MessageId = "TimeStamp")]
		public DateTime TimeStamp { get; set; }

		[XmlAttribute]
		public string Operator { get; set; }

		[XmlAttribute]
		public string Comment { get; set; }

		[XmlAttribute]
		public string System { get; set; }

		[XmlAttribute]
		public string SerialNumber { get; set; }

		[XmlAttribute]
		public string Software { get; set; }

		[XmlAttribute]
		public string SoftwareVersion { get; set; }

		/// <summary>
		/// The parameter the modification changed.
		/// </summary>
		[XmlAttribute]
		public string Parameter { get; set; }

		public List<Reference> References
		{
			get { return references; }
		}

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		/// <summary>
		/// Builds a Reference from the arguments and appends it without checking for duplicates.
		/// </summary>
		public void AddReference(string name, string comment)
		{
			var reference = new Reference(name, comment);
			References.Add(reference);
		}

		public void AddReference(string name, string type, string comment)
		{
			var reference = new Reference(name, type, comment);
			References.Add(reference);
		}

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public bool ShouldSerializeReferences()
		{
			// Returns false for an empty list, so no References element is written.
			return References != null && References.Any();
		}

		public new Modification DeepClone()
		{
			return (Modification)base.Clone();
		}

		public new Modification DeepCloneWithoutPersistenceInformation()
		{
			return (Modification)base.CloneWithoutPersistenceInformation();
		}
	}
}
