namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A well or tube position of a labware, given by its label and its place on the labware.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType("WorktablePosition")]
    public partial class Position : ObjectModelBase
    {
        [DataMember(Name = "PositionId")]
        public int PositionId { get; set; }

        [DataMember(Name = "Label")]
        public string Label { get; set; }

        [DataMember(Name = "Row")]
        public int Row { get; set; }

        [DataMember(Name = "Column")]
        public int Column { get; set; }

        [DataMember(Name = "PosX")]
        public double PosX { get; set; }

        [DataMember(Name = "PosY")]
        public double PosY { get; set; }

        [DataMember(Name = "Diameter")]
        public double Diameter { get; set; }

        [DataMember(Name = "IsTipAvailable")]
        public bool IsTipAvailable { get; set; }

        [DataMember(Name = "IsMarked")]
        public bool IsMarked { get; set; }

        /// <summary>Whether the position is blocked, so that no liquid is put into it.</summary>
        [DataMember(Name = "IsBlocked")]
        public bool IsBlocked { get; set; }

        /// <summary>
        /// The column of the position: the worktable view's name for <see cref="Column"/>.
        /// </summary>
        public int ColumnIndex
        {
            get { return Column; }
            set { Column = value; }
        }

        /// <summary>
        /// The row of the position: the worktable view's name for <see cref="Row"/>.
        /// </summary>
        public int RowIndex
        {
            get { return Row; }
            set { Row = value; }
        }

        /// <summary>
        /// The name of the position: its <see cref="Label"/>.
        /// </summary>
        public string Name
        {
            get { return Label; }
            set { Label = value; }
        }

        /// <summary>
        /// Whether the position holds a tip: the worktable view's name for <see cref="IsTipAvailable"/>.
        /// </summary>
        public bool IsAvailable
        {
            get { return IsTipAvailable; }
            set { IsTipAvailable = value; }
        }

        [DataMember(Name = "IsSelected")]
        public bool IsSelected { get; set; }

        [DataMember(Name = "TipId")]
        public string TipId { get; set; }

        /// <summary>
        /// How often the tip at this position has been used.
        /// </summary>
        [DataMember(Name = "Usage")]
        public int Usage { get; set; }

        /// <summary>
        /// Whether the other position is at the same row and column.
        /// </summary>
        public bool IsPositionEqual(Position other)
        {
            return other != null && this.Row == other.Row && this.Column == other.Column;
        }

        /// <summary>
        /// Whether the position is in the given column.
        /// </summary>
        public bool IsPositionEqual(int column)
        {
            return this.Column == column;
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
