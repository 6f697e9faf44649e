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
        [DataMember(Name = "AdapterId")]
        public string AdapterId { get; set; }

        [DataMember(Name = "PositionLabel")]
        public string PositionLabel { get; set; }

        [DataMember(Name = "IsExtended")]
        public bool IsExtended { get; set; }

        [DataMember(Name = "IsUsed")]
        public bool IsUsed { get; set; }

        [DataMember(Name = "SupportedTrough")]
        public Tube SupportedTrough { get; set; }
    }
}
