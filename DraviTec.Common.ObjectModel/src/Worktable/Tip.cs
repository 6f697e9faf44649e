namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// The tip currently on the pipettor. A capacity of -1 means no tip.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Tip : ObjectModelBase
    {
        [DataMember(Name = "TipId")]
        public string TipId { get; set; }

        [DataMember(Name = "Capacity")]
        public QGVolume Capacity { get; set; }
    }
}
