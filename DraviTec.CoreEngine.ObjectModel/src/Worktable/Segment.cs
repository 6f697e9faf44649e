namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A segment of an adapter.
    /// </summary>
    [Serializable]
    public class Segment : ObjectModelBase
    {
        public Segment()
        {
            this.AdapterPositionList = new RalsatraObservableList<AdapterPosition>();
            this.SegmentTubeMappingList = new RalsatraObservableList<SegmentTubeMapping>();
            this.SegmentPlateMappingList = new RalsatraObservableList<SegmentPlateMapping>();
        }

        public Adapter Adapter { get; set; }

        /// <summary>
        /// The position of the segment in its adapter, counted from 1 in the order the segments were stored.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The adapter the segment belongs to.
        /// </summary>
        public Adapter ParentAdapter
        {
            get { return this.Adapter; }
        }

        public IRalsatraObservableList<AdapterPosition> AdapterPositionList { get; set; }

        public IRalsatraObservableList<SegmentTubeMapping> SegmentTubeMappingList { get; set; }

        public IRalsatraObservableList<SegmentPlateMapping> SegmentPlateMappingList { get; set; }
    }
}
