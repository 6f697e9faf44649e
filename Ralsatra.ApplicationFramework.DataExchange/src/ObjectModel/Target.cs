/*
 * Describes a target by identifier, name and type, with optional reporter and content strings and
 * extension data in OtherInfo. All constructors chain to the parameterless one, so OtherInfo is
 * created before any field is assigned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class Target : ObjectModelBase
	{
		public Target()
		{
			OtherInfo = new DataExtensionCollection();
		}

		/// <summary>
		/// Forwards null for reporter and content.
		/// </summary>
		public Target(string targetId, string name, string type)
			: this(targetId, name, type, null, null)
		{
		}

		public Target(string targetId, string name, string type, string reporter, string content)
			: this()
		{
			TargetId = targetId;
			Name = name;
			Type = type;
			Reporter = reporter;
			Content = content;
		}

		[XmlAttribute]
		public string TargetId { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		[SuppressMessage(
			"Microsoft.Naming",
			"CA1721:PropertyNamesShouldNotMatchGetMethods",
			Justification = "JoDo: the word 'Type is commonly used in this context")]
		public string Type { get; set; }

		[XmlAttribute]
		public string Reporter { get; set; }

		[XmlAttribute]
		public string Content { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			// XmlSerializer leaves out OtherInfo when this returns false, that is, for a null or
			// empty collection.
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new Target DeepClone()
		{
			// Casts the base Clone result back to Target.
			return (Target)base.Clone();
		}

		public new Target DeepCloneWithoutPersistenceInformation()
		{
			return (Target)base.CloneWithoutPersistenceInformation();
		}
	}
}
