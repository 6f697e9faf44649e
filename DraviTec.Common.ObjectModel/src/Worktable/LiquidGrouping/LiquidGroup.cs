/*
 * Holds the liquids and constraints of one group, together with its group type and its place in
 * order.
 */
namespace DraviTec.Common.ObjectModel.Worktable.LiquidGrouping
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Liquids that run planning places together, under the given constraints.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LiquidGroup : ObjectModelBase
    {
        /// <summary>
        /// The lists start empty for code that builds a group; deserialization does not run this
        /// constructor, so a list missing from the data stays null.
        /// </summary>
        public LiquidGroup()
        {
            Liquids = new List<Liquid>();
            Constraints = new List<Constraint>();
        }

        [DataMember(Name = "LiquidGroupType")]
        public LiquidGroupType LiquidGroupType { get; set; }

        /// <summary>
        /// Stored as given; nothing here checks that groups have distinct indexes.
        /// </summary>
        [DataMember(Name = "OrderIndex")]
        public int OrderIndex { get; set; }

        [DataMember(Name = "Liquids")]
        public List<Liquid> Liquids { get; private set; }

        [DataMember(Name = "Constraints")]
        public List<Constraint> Constraints { get; private set; }
    }
}
