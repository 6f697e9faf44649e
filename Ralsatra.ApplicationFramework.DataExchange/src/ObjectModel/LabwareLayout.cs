/*
 * Describes how positions are arranged on labware, either as an irregular set of a given number of
 * positions or as a rectangular grid. Both sized constructors first run the parameterless one,
 * which sets alphabetic row labels, numeric column labels and an empty OtherInfo. They then set
 * the alignment, the counts and the numbering scheme.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class LabwareLayout : ObjectModelBase
	{
		public LabwareLayout()
		{
			RowLabeling = PositionLabeling.Alphabetic;
			ColumnLabeling = PositionLabeling.Numeric;
			OtherInfo = new DataExtensionCollection();
		}

		[CLSCompliant(false)]
		public LabwareLayout(uint numberOfPositions) : this()
		{
			// An irregular layout has no grid, so NumberOfRows and NumberOfColumns stay 0 and
			// positions are numbered linearly.
			Alignment = LabwareAlignment.Irregular;
			NumberOfPositions = numberOfPositions;
			PositionNumberingScheme = PositionNumberingScheme.Linear;
		}

		[CLSCompliant(false)]
		public LabwareLayout(uint numberOfRows, uint numberOfColumns, PositionNumberingScheme positionNumberingSchema)
			: this()
		{
			Alignment = LabwareAlignment.Rectangular;
			NumberOfRows = numberOfRows;
			NumberOfColumns = numberOfColumns;
			// For 8 rows and 12 columns this gives 96. The product is computed in uint and, in an
			// unchecked context, wraps past uint.MaxValue.
			NumberOfPositions = numberOfRows * numberOfColumns;
			PositionNumberingScheme = positionNumberingSchema;
		}

		[XmlAttribute]
		public LabwareAlignment Alignment { get; set; }

		/// <summary>
		/// Stored independently, so later changes to NumberOfRows or NumberOfColumns do not update
		/// it.
		/// </summary>
		[XmlAttribute]
		[CLSCompliant(false)]
		public uint NumberOfPositions { get; set; }

		[XmlAttribute]
		[CLSCompliant(false)]
		public uint NumberOfRows { get; set; }

		[XmlAttribute]
		[CLSCompliant(false)]
		public uint NumberOfColumns { get; set; }

		[XmlAttribute]
		public PositionLabeling RowLabeling { get; set; }
		
		[XmlAttribute]
		public PositionLabeling ColumnLabeling { get; set; }

		[XmlAttribute]
		public PositionNumberingScheme PositionNumberingScheme { get; set; }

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

		public new LabwareLayout DeepClone()
		{
			return (LabwareLayout)base.Clone();
		}

		public new LabwareLayout DeepCloneWithoutPersistenceInformation()
		{
			return (LabwareLayout)base.CloneWithoutPersistenceInformation();
		}
	}
}
