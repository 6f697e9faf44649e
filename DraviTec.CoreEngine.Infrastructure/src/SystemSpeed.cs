namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// This class is mainly used to convert the SystemSpeed database entity into an object that can easily be transfered WCF
    /// without a dependency on it's native system.
    /// </summary>
    /// <remarks>
    /// WCF compatible (Data Contract)
    /// </remarks>
    public class SystemSpeed
    {
        /// <summary>
        /// Gets or sets the move power.
        /// </summary>
        /// <value>The move power.</value>
        public int MovePower { get; set; }

        /// <summary>
        /// Gets or sets the min step period: high speed.
        /// </summary>
        /// <value>The min step period.</value>
        public int MinStepPeriod { get; set; }

        /// <summary>
        /// Gets or sets the max step period: low speed.
        /// </summary>
        /// <value>The max step period.</value>
        public int MaxStepPeriod { get; set; }

        /// <summary>
        /// Gets or sets the delay ramp.
        /// </summary>
        /// <value>The delay ramp.</value>
        public int DelayRamp { get; set; }

        /// <summary>
        /// Gets or sets the inertia time.
        /// </summary>
        /// <value>The inertia time.</value>
        public int InertiaTime { get; set; }

        /// <summary>
        /// Gets or sets the speed factor.
        /// </summary>
        /// <value>The speed factor.</value>
        public int SpeedFactor { get; set; }
    }
}
