/*
 * A serializable specification of a liquid container. It covers capacities and dead volumes,
 * switches for level sensing, ejection and height calibration, tip size and air eject limits,
 * shape and X, Y and Z extents, and a list of volume profiles.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// The specification of a liquid container (a well or a tube).
    /// </summary>
    [Serializable]
    public class LiquidContainerSpec : ObjectModelBase
    {
        /// <summary>
        /// The volume profile list starts empty, so a new specification has no profiles until they
        /// are added.
        /// </summary>
        public LiquidContainerSpec()
        {
            this.VolumeProfileBaseList = new RalsatraObservableList<VolumeProfileBase>();
        }

        /// <summary>
        /// Capacity and NominalCapacity are two independent values; nothing here derives one from
        /// the other.
        /// </summary>
        public double Capacity { get; set; }

        /// <summary>
        /// The class of containers (tube kind) the specification belongs to.
        /// </summary>
        public string ContainerClassID { get; set; }

        public double NominalCapacity { get; set; }

        /// <summary>
        /// DeadVolume and OptimalDeadVolume are likewise separate values, with no link enforced
        /// here.
        /// </summary>
        public double DeadVolume { get; set; }

        public bool AllowLevelSensing { get; set; }

        public bool EjectionOnly { get; set; }

        public double MaximalTipSize { get; set; }

        public double MaximalAirEjectVolume { get; set; }

        public bool AllowOptimalHeightCalibration { get; set; }

        public double OptimalDeadVolume { get; set; }

        public Shape Shape { get; set; }

        public double ExtendX { get; set; }

        public double ExtendY { get; set; }

        public double ExtendZ { get; set; }

        public double EjectionOffsetOverwriteMM { get; set; }

        public double AbsHeightAt100Percent { get; set; }

        public bool AllowAutomaticHeightCalibration { get; set; }

        public IRalsatraObservableList<VolumeProfileBase> VolumeProfileBaseList { get; set; }
    }
}
