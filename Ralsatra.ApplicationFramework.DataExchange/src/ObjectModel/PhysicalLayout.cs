/*
 * Describes a labware item by name, type and optional material number, together with its
 * LabwareLayout. Every constructor first runs the parameterless one, which creates an empty
 * OtherInfo and a default LabwareLayout. It then overwrites Layout either with the layout passed
 * in or with one built from a position count or a row and column grid. The numeric overloads pass
 * their counts and numbering scheme on to the matching LabwareLayout constructor.
 */
using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class PhysicalLayout : ObjectModelBase
	{
		public PhysicalLayout()
		{
			OtherInfo = new DataExtensionCollection();
			Layout = new LabwareLayout();
		}

		public PhysicalLayout(string labwareName, string labwareType, LabwareLayout layout)
			: this()
		{
			LabwareName = labwareName;
			LabwareType = labwareType;
			// Replaces the default layout with the argument as given, so passing null leaves
			// Layout null.
			Layout = layout;
		}

		public PhysicalLayout(string labwareName, string labwareType, string ralsatraMaterialNumber, LabwareLayout layout)
			: this()
		{
			LabwareName = labwareName;
			LabwareType = labwareType;
			RalsatraMaterialNumber = ralsatraMaterialNumber;
			Layout = layout;
		}

		[CLSCompliant(false)]
		public PhysicalLayout(string labwareName, string labwareType, uint numberOfPositions) : this()
		{
			LabwareName = labwareName;
			LabwareType = labwareType;
			// Builds an irregular layout with linear numbering; for example, 24 positions with
			// zero rows and columns.
			Layout = new LabwareLayout(numberOfPositions);
		}

		[CLSCompliant(false)]
		public PhysicalLayout(string labwareName, string labwareType, string ralsatraMaterialNumber, uint numberOfPositions)
			: this()
		{
			LabwareName = labwareName;
			LabwareType = labwareType;
			RalsatraMaterialNumber = ralsatraMaterialNumber;
			Layout = new LabwareLayout(numberOfPositions);
		}

		[CLSCompliant(false)]
		public PhysicalLayout(string labwareName, string labwareType, uint numberOfRows, uint numberOfColumns,	PositionNumberingScheme positionNumberingSchema) : this()
		{
			LabwareName = labwareName;
			LabwareType = labwareType;
			// Builds a rectangular layout; 8 rows by 12 columns gives 96 positions.
			Layout = new LabwareLayout(numberOfRows, numberOfColumns, positionNumberingSchema);
		}

		[CLSCompliant(false)]
		public PhysicalLayout(string labwareName, string labwareType, string ralsatraMaterialNumber, uint numberOfRows, uint numberOfColumns, PositionNumberingScheme positionNumberingSchema)
			: this()
		{
			LabwareName = labwareName;
			LabwareType = labwareType;
			RalsatraMaterialNumber = ralsatraMaterialNumber;
			Layout = new LabwareLayout(numberOfRows, numberOfColumns, positionNumberingSchema);
		}

		[XmlAttribute]
		public string LabwareName { get; set; }

		[XmlAttribute]
		public string LabwareType { get; set; }

		[XmlAttribute]
		public string RalsatraMaterialNumber { get; set; }

		/// <summary>
		/// Without XmlAttribute, the layout is written as a nested element carrying the
		/// LabwareLayout attributes and its own OtherInfo.
		/// </summary>
		public LabwareLayout Layout { get; set; }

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

		public new PhysicalLayout DeepClone()
		{
			// Casts the base Clone result back to PhysicalLayout.
			return (PhysicalLayout) base.Clone();
		}

		public new PhysicalLayout DeepCloneWithoutPersistenceInformation()
		{
			return (PhysicalLayout) base.CloneWithoutPersistenceInformation();
		}
	}
}
