using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// What a position holds: the liquid with its volume, concentration and state, where it came
	/// from, and the kits, targets and issues that concern it.
	/// </summary>
	[Serializable]
	public class PositionContent : ObjectModelBase
	{
		/// <summary>
		/// Get-only lists created once; XmlSerializer fills the existing lists when reading.
		/// </summary>
		private readonly List<SampleOrigin> origins = new List<SampleOrigin>();

		private readonly List<KitId> kitIds = new List<KitId>();

		private readonly List<TargetId> targetIds = new List<TargetId>();

		private readonly List<IssueLink> issueLinks = new List<IssueLink>();

		public PositionContent()
		{
			OtherInfo = new DataExtensionCollection();
		}

		public PositionContent(string contentId, string liquidType, double volume, SampleState state)
			: this()
		{
			ContentId = contentId;
			LiquidType = liquidType;
			Volume = volume;
			State = state;
		}

		[XmlAttribute]
		public string ContentId { get; set; }

		[XmlAttribute]
		public string LiquidType { get; set; }

		[XmlAttribute]
		public string OriginalLiquidType { get; set; }

		[XmlAttribute]
		public double Volume { get; set; }

		[XmlAttribute]
		public SampleState State { get; set; }

		/// <summary>
		/// The state as text, as the plate selection keeps it.
		/// </summary>
		[XmlIgnore]
		public string StateValue
		{
			get { return State.ToString(); }
		}

		public Concentration Concentration { get; set; }

		public Composition Composition { get; set; }

		[XmlArrayItem("Origin")]
		public List<SampleOrigin> Origins
		{
			get { return origins; }
		}

		[XmlArrayItem("Kit")]
		public List<KitId> KitIds
		{
			get { return kitIds; }
		}

		[XmlArrayItem("Target")]
		public List<TargetId> TargetIds
		{
			get { return targetIds; }
		}

		[XmlArrayItem("Issue")]
		public List<IssueLink> IssueLinks
		{
			get { return issueLinks; }
		}

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		/// <summary>
		/// Links the issue with the given id, as logged in the process history, to this content.
		/// </summary>
		public void AddIssue(string issueId)
		{
			IssueLinks.Add(new IssueLink(issueId));
		}

		public bool ShouldSerializeOrigins()
		{
			return Origins.Any();
		}

		public bool ShouldSerializeKitIds()
		{
			return KitIds.Any();
		}

		public bool ShouldSerializeTargetIds()
		{
			return TargetIds.Any();
		}

		public bool ShouldSerializeIssueLinks()
		{
			return IssueLinks.Any();
		}

		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new PositionContent DeepClone()
		{
			return (PositionContent)base.Clone();
		}

		public new PositionContent DeepCloneWithoutPersistenceInformation()
		{
			return (PositionContent)base.CloneWithoutPersistenceInformation();
		}
	}
}
