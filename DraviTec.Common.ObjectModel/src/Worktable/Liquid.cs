/*
 * A serializable record of one worktable liquid: its identity, amount, container and type fields,
 * state and notifications, exchanged by data-contract name.
 */
namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A liquid on the worktable: a sample, a reagent or an intermediate of the run.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Liquid : ObjectModelBase
    {
        public Liquid()
        {
            // A newly constructed liquid starts with an empty notification list rather than null;
            // a deserialized one takes whatever list the data carried instead.
            NotificationList = new List<Notification>();
        }

        /// <summary>
        /// The gozintograph treats two nodes as the same liquid exactly when these ids are equal
        /// and non-null, so liquids sharing an id are merged when its edges are relinked.
        /// </summary>
        [DataMember(Name = "LiquidID")]
        public string LiquidID { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Volume")]
        public QGVolume Volume { get; set; }

        [DataMember(Name = "Concentration")]
        public decimal? Concentration { get; set; }

        [DataMember(Name = "ContainerClassId")]
        public string ContainerClassId { get; set; }

        [DataMember(Name = "VariationId")]
        public string VariationId { get; set; }

        [DataMember(Name = "LiquidTypeSymbolName")]
        public string LiquidTypeSymbolName { get; set; }

        /// <summary>
        /// The liquid's type as it is shown to the user.
        /// </summary>
        [DataMember(Name = "HumanReadableType")]
        public string HumanReadableType { get; set; }

        [DataMember(Name = "State")]
        public LiquidState State { get; set; }

        [DataMember(Name = "NotificationList")]
        public List<Notification> NotificationList { get; set; }
    }
}
