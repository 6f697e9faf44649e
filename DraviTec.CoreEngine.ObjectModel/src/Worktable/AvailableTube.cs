/*
 * A serializable availability record for one tube, with one flag for availability and one for
 * current availability.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The availability of a tube.
    /// </summary>
    [Serializable]
    public class AvailableTube : ObjectModelBase
    {
        public bool IsAvailable { get; set; }

        public bool IsCurrentlyAvailable { get; set; }

        public Tube Tube { get; set; }
    }
}
