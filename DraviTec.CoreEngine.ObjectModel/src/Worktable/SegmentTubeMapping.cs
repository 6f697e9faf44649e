namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A tube that fits an adapter segment, with the volume it takes there.
    /// </summary>
    [Serializable]
    public class SegmentTubeMapping : ObjectModelBase
    {
        public Segment Segment { get; set; }

        public Tube Tube { get; set; }

        public double TargetVolumeInSegment { get; set; }
    }
}
