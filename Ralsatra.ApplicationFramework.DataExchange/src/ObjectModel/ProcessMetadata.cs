/*
 * Describes the run behind a process log for XmlSerializer. The system, serial number, software,
 * version and times are attributes, and the kit and target lists are written only when they have
 * entries. OtherInfo is written only when it is non-null and not empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// Where, when and with what a process ran: system, software, times, and the kits and targets
	/// it used.
	/// </summary>
	[Serializable]
	public class ProcessMetadata : ObjectModelBase
	{
		/// <summary>
		/// Get-only lists created once; XmlSerializer fills the existing lists when reading.
		/// </summary>
		private readonly List<Kit> kits = new List<Kit>();

		private readonly List<Target> targets = new List<Target>();

		public ProcessMetadata()
		{
			OtherInfo = new DataExtensionCollection();
		}

		[XmlAttribute]
		public string GeneratingSystem { get; set; }

		[XmlAttribute]
		public string SerialNumber { get; set; }

		[XmlAttribute]
		public string Software { get; set; }

		[XmlAttribute]
		public string SoftwareVersion { get; set; }

		[XmlAttribute]
		public string Description { get; set; }

		/// <summary>
		/// StartTime and EndTime have no Specified or ShouldSerialize members, so both are always
		/// written. An unset time is written as DateTime.MinValue.
		/// </summary>
		[XmlAttribute]
		public DateTime StartTime { get; set; }

		[XmlAttribute]
		public DateTime EndTime { get; set; }

		/// <summary>
		/// Kits and Targets have no setter. XmlSerializer adds what it reads to the lists created
		/// with the object.
		/// </summary>
		[XmlArrayItem("Kit")]
		public List<Kit> Kits
		{
			get { return kits; }
		}

		[XmlArrayItem("Target")]
		public List<Target> Targets
		{
			get { return targets; }
		}

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		/// <summary>
		/// Returns false for an empty list, so XmlSerializer omits the Kits element.
		/// ShouldSerializeTargets does the same for Targets.
		/// </summary>
		public bool ShouldSerializeKits()
		{
			return Kits.Any();
		}

		public bool ShouldSerializeTargets()
		{
			return Targets.Any();
		}

		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new ProcessMetadata DeepClone()
		{
			return (ProcessMetadata)base.Clone();
		}

		/// <summary>
		/// The copy comes from the base CloneWithoutPersistenceInformation. This hiding method only
		/// narrows the return type.
		/// </summary>
		public new ProcessMetadata DeepCloneWithoutPersistenceInformation()
		{
			return (ProcessMetadata)base.CloneWithoutPersistenceInformation();
		}
	}
}
