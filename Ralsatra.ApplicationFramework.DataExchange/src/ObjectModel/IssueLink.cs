/*
 * Attaches an issue identifier to a model object, with optional named extension data in OtherInfo.
 */
using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class IssueLink : ObjectModelBase
	{
		public IssueLink()
		{
			IssueId = null;
			OtherInfo = new DataExtensionCollection();
		}

		public IssueLink(string issueId)
		{
			IssueId = issueId;
			OtherInfo = new DataExtensionCollection();
		}

		[XmlAttribute]
		public string IssueId { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			// XmlSerializer calls ShouldSerializeOtherInfo and leaves out the OtherInfo element
			// when it returns false, that is, for a null or empty collection.
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new IssueLink DeepClone()
		{
			// Casts the result of the base Clone to IssueLink.
			return (IssueLink)base.Clone();
		}

		public new IssueLink DeepCloneWithoutPersistenceInformation()
		{
			return (IssueLink)base.CloneWithoutPersistenceInformation();
		}
	}
}
