/*
 * A serializable availability record for one adapter with two separate flags, which
 * Adapter.IsAvailable and Adapter.IsCurrentlyAvailable each reduce with Any.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The availability of an adapter.
    /// </summary>
    [Serializable]
    public class AvailableAdapter : ObjectModelBase
    {
        public bool IsAvailable { get; set; }

        public bool IsCurrentlyAvailable { get; set; }

        public Adapter Adapter { get; set; }
    }
}
