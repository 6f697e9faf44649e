/*
 * Describes a pipetting tip type by id, name, capacity and length. It keeps a list of related tip
 * racks, which the constructor creates empty so the list can be enumerated at once.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A pipetting tip type.
    /// </summary>
    [Serializable]
    public class Tip : ObjectModelBase
    {
        public Tip()
        {
            this.TipRackList = new RalsatraObservableList<TipRack>();
        }

        public string TipId { get; set; }

        public string Name { get; set; }

        public double Capacity { get; set; }

        public double Length { get; set; }

        public IRalsatraObservableList<TipRack> TipRackList { get; set; }
    }
}
