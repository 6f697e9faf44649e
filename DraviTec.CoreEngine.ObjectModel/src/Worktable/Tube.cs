/*
 * Describes a tube or trough of the labware library. It holds catalogue data, a container spec, a
 * manufacturer and image, a position span, and lists of segment fits and availability entries.
 * Dead volume and both availability flags are not stored; they are computed on each read from the
 * container spec and the availability list.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A tube of the labware library.
    /// </summary>
    [Serializable]
    public class Tube : ObjectModelBase
    {
        /// <summary>
        /// Both lists start empty, so the availability getters can run on a new tube without a null
        /// source.
        /// </summary>
        public Tube()
        {
            this.SegmentTubeMappingList = new RalsatraObservableList<SegmentTubeMapping>();
            this.AvailableTubeList = new RalsatraObservableList<AvailableTube>();
        }

        public string TubeId { get; set; }

        public string Name { get; set; }

        public string PartNo { get; set; }

        public string RalsatraMaterialNumber { get; set; }

        public bool IsTrough { get; set; }

        public string Description { get; set; }

        public LiquidContainerSpec LiquidContainerSpec { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public InstrumentImage InstrumentImage { get; set; }

        public int PositionSpan { get; set; }

        /// <summary>
        /// The dead volume of the tube's liquid container.
        /// </summary>
        public double DeadVolume
        {
            // Gives 0 when no container spec is set, so a tube without one counts as having no
            // dead volume instead of throwing.
            get { return this.LiquidContainerSpec == null ? 0 : this.LiquidContainerSpec.DeadVolume; }
        }

        /// <summary>
        /// Whether the tube is marked available.
        /// </summary>
        public bool IsAvailable
        {
            // True if any availability entry says available. An empty list gives false.
            get { return this.AvailableTubeList.Any(a => a.IsAvailable); }
        }

        /// <summary>
        /// Whether the tube is marked currently available.
        /// </summary>
        public bool IsCurrentlyAvailable
        {
            // Checked separately from IsAvailable, entry by entry, so a tube can be currently
            // available without being marked available, or the other way round.
            get { return this.AvailableTubeList.Any(a => a.IsCurrentlyAvailable); }
        }

        public IRalsatraObservableList<SegmentTubeMapping> SegmentTubeMappingList { get; set; }

        public IRalsatraObservableList<AvailableTube> AvailableTubeList { get; set; }
    }
}
