namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A well or tube position of a labware, given by its label and its place on the labware.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Position : ObjectModelBase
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

        public override string ToString()
        {
            return Label;
        }
    }
}
