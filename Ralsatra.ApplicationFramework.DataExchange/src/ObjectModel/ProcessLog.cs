/*
 * Models the log of one process a plate went through, for XmlSerializer. The id and name are
 * attributes, there is a metadata element, and the step and issue lists are written only when they
 * are not empty. Each list is created along with the object, so reading a file fills it in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// The log of one process a plate went through: its metadata, its steps and the issues that
	/// occurred.
	/// </summary>
	[Serializable]
	public class ProcessLog : ObjectModelBase
	{
		/// <summary>
		/// Get-only lists created once; XmlSerializer fills the existing lists when reading.
		/// </summary>
		private readonly List<ProcessStep> processSteps = new List<ProcessStep>();

		private readonly List<ProcessStepIssue> issues = new List<ProcessStepIssue>();

		public ProcessLog()
		{
			// MetaData and OtherInfo start non-null, so a new log can be filled without null
			// checks. Their setters can still put null in them.
			MetaData = new ProcessMetadata();
			OtherInfo = new DataExtensionCollection();
		}

		/// <summary>
		/// This constructor chains to the parameterless one, so the metadata and OtherInfo exist
		/// before the id and name are set.
		/// </summary>
		public ProcessLog(string logId, string name)
			: this()
		{
			LogId = logId;
			Name = name;
		}

		[XmlAttribute]
		public string LogId { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		public ProcessMetadata MetaData { get; set; }

		[XmlArrayItem("ProcessStep")]
		public List<ProcessStep> ProcessSteps
		{
			get { return processSteps; }
		}

		[XmlArrayItem("Issue")]
		public List<ProcessStepIssue> Issues
		{
			get { return issues; }
		}

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		/// <summary>
		/// Follows the ShouldSerialize name pattern: when the step list is empty, the ProcessSteps
		/// element is left out instead of being written empty.
		/// </summary>
		public bool ShouldSerializeProcessSteps()
		{
			return ProcessSteps.Any();
		}

		public bool ShouldSerializeIssues()
		{
			return Issues.Any();
		}

		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		/// <summary>
		/// Hides the base method only to return a ProcessLog. The copy itself is made by
		/// base.Clone, and the cast assumes it returns this type.
		/// </summary>
		public new ProcessLog DeepClone()
		{
			return (ProcessLog)base.Clone();
		}

		public new ProcessLog DeepCloneWithoutPersistenceInformation()
		{
			return (ProcessLog)base.CloneWithoutPersistenceInformation();
		}
	}
}
