namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A tip rack that fits an adapter segment.
    /// </summary>
    [Serializable]
    public class SegmentTipRackMapping : ObjectModelBase
    {
        public Segment Segment { get; set; }

        public TipRack TipRack { get; set; }

        public Adapter Adapter { get; set; }
    }
}
