namespace DraviTec.Common.ObjectModel.QIAcubeHT
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// A trough position of an adapter combination and the trough (tube) it supports.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TroughPosition : ObjectModelBase
    {
        public TroughPosition()
        {
        }

        public TroughPosition(string adapterId, Tube supportedTrough, string positionLabel, bool isExtended, string extendedPositionLabel, string troughName)
        {
            this.AdapterId = adapterId;
            this.SupportedTrough = supportedTrough;
            this.PositionLabel = positionLabel;
            this.IsExtended = isExtended;
            this.ExtendedPositionLabel = extendedPositionLabel;
            this.TroughName = troughName;
        }

        [DataMember(Name = "AdapterId")]
        public string AdapterId { get; set; }

        [DataMember(Name = "PositionLabel")]
        public string PositionLabel { get; set; }

        /// <summary>The position of the trough on its adapter (its position label).</summary>
        public string Position
        {
            get { return this.PositionLabel; }
        }

        /// <summary>The name of the socket whose adapter holds the trough.</summary>
        [DataMember(Name = "AdapterName")]
        public string AdapterName { get; set; }

        [DataMember(Name = "IsExtended")]
        public bool IsExtended { get; set; }

        [DataMember(Name = "IsUsed")]
        public bool IsUsed { get; set; }

        [DataMember(Name = "SupportedTrough")]
        public Tube SupportedTrough { get; set; }

        /// <summary>The label of the position this trough is extended to (empty when not extended).</summary>
        [DataMember(Name = "ExtendedPositionLabel")]
        public string ExtendedPositionLabel { get; set; }

        /// <summary>The name of the trough.</summary>
        [DataMember(Name = "TroughName")]
        public string TroughName { get; set; }
    }
}
