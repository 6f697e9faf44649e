namespace DraviTec.Common.ObjectModel.Worktable.LiquidGrouping
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A placement rule of a liquid group and how strictly it applies.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Constraint : ObjectModelBase
    {
        [DataMember(Name = "ConstraintType")]
        public ConstraintType ConstraintType { get; set; }

        [DataMember(Name = "WeightFactor")]
        public WeightFactor WeightFactor { get; set; }
    }
}
