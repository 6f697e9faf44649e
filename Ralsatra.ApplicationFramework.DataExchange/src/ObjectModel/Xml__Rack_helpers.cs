using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// Different types of alignments that can be found in a rack.
    /// </summary>
    public enum LabwareAlignment
    {
        /// <summary>
        /// Unknown alignment. This alignment triggers an error.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Alignment where all rows have the same number of columns. Hence, the rack as a whole has 
        /// a rectangular shape.
        /// </summary>
        Rectangular = 1,

        /// <summary>
        /// Alignment where rows have a different number of columns. Hence, the rack as a whole 
        /// has an irregular shape.
        /// </summary>
        Irregular = 2,

        /// <summary>
        /// Names callers use for the alignments above: a column-major layout has rows and columns
        /// like a rectangular one, a row-major one only a number of positions like an irregular one.
        /// </summary>
        [XmlIgnore]
        ColumnMajor = Rectangular,

        [XmlIgnore]
        RowMajor = Irregular
    }

    /// <summary>
    /// Different types of allowed labels.
    /// </summary>
    public enum PositionLabeling
    {
        /// <summary>
        /// Alphabetic labeling, where the labels are A, B, C, ..., Z, AA, AB, ... (similar to Excel 
        /// row labeling).
        /// </summary>
        Alphabetic = 0,

        /// <summary>
        /// Numeric labeling, where the labels are 1, 2, 3, ... .
        /// </summary>
        Numeric = 1
    }

}
