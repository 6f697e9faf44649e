namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A plate that fits an adapter segment, with its offset on it.
    /// </summary>
    [Serializable]
    public class SegmentPlateMapping : ObjectModelBase
    {
        public Plate Plate { get; set; }

        public Segment Segment { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }
    }
}
