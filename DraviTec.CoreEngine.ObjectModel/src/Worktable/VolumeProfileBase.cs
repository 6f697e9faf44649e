namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// One point of a liquid container's volume profile: the height at a share of its volume.
    /// </summary>
    [Serializable]
    public class VolumeProfileBase : ObjectModelBase
    {
        public LiquidContainerSpec LiquidContainerSpec { get; set; }

        public double VolumePercent { get; set; }

        public double HeightPercent { get; set; }

        public bool IsCalculated { get; set; }
    }
}
