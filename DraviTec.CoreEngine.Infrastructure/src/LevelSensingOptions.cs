using System.Linq;

namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Options to control if and how Level Sensing should be used.
    /// </summary>
    public class LevelSensingOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether the level sensing should try to recover when an error has occurred.
        /// </summary>
        /// <value>
        /// <c>true</c> if a recover should be tried; otherwise, <c>false</c>.
        /// </value>
        public bool AutoRecovery { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the tip should be moved to the top of the tube if sensing was successful.
        /// </summary>
        /// <value>
        /// <c>true</c> to the top; otherwise, <c>false</c>.
        /// </value>
        public bool ResetAtTubeTop { get; set; }
        /// <summary>
        /// Gets or sets the reset position as offset from the tube top in mm.
        /// </summary>
        /// <value>
        /// The offset in mm.
        /// </value>
        public double ResetAtTubeTopOffset { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether level sensing is allowed to operate in pipetting operations where the aspiration and the following dispense are at the same
        /// destination.
        /// </summary>
        /// <value>
        /// <c>true</c> if level sensing may be used for successive same aspiration and dispense operations; otherwise, <c>false</c>.
        /// </value>
        public bool SuccessiveEqual { get; set; }
        /// <summary>
        /// Gets or sets maximum number of attempts to find the liquid level in a vessel.
        /// </summary>
        /// <value>
        /// The maximum number of attempts.
        /// </value>
        public int MaxAttempts { get; set; }
        /// <summary>
        /// Gets or sets the consistency tolerance of the results of multiple attempts to find the liquid level in a vessel.
        /// </summary>
        /// <value>
        /// The consistency tolerance.
        /// </value>
        public int ConsistencyTolerance { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a failed reset must be handled as error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if  failed resets are fatal; otherwise, <c>false</c>.
        /// </value>
        public bool ResetFailsFatal { get; set; }
    }
}
