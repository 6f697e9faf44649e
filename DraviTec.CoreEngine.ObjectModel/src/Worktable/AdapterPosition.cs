/*
 * A serializable tube position within an adapter segment: a label, a name, X and Y coordinates and
 * a back reference to its segment.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A tube position in an adapter segment.
    /// </summary>
    [Serializable]
    public class AdapterPosition : ObjectModelBase
    {
        public string Label { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public string Name { get; set; }

        public Segment Segment { get; set; }
    }
}
