/*
 * Holds integer robot motion settings as independent read-write properties, each backed by its own
 * private field, with no logic beyond storing and returning values.
 */
using DraviTec.CoreEngine.ObjectModel;


namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// A new instance starts with every value at zero, and nothing here checks ranges, signs or
    /// consistency between values.
    /// </summary>
    public class RobotParameters
    {
        /// <summary>
        /// Each field is touched only through its matching property.
        /// </summary>
        private int movePower;
        private int minStepPeriod;
        private int maxStepPeriod;
        private int homingStepPeriod;
        private int delayRamp;
        private int holdingPower;
        private int travelDirection;
        private int homePower;
        private int limit;
        private int inertiaTime;
        private int speedFactor;
        private int worktableSizeInsteps;
        public int MovePower
        {
            get { return movePower; }
            set { movePower = value; }
        }
        /// <summary>
        /// MinStepPeriod and MaxStepPeriod are stored separately and never compared, so any
        /// ordering between them depends on the caller.
        /// </summary>
        public int MinStepPeriod
        {
            get { return minStepPeriod; }
            set { minStepPeriod = value; }
        }
        public int MaxStepPeriod
        {
            get { return maxStepPeriod; }
            set { maxStepPeriod = value; }
        }
        public int HomingStepPeriod
        {
            get { return homingStepPeriod; }
            set { homingStepPeriod = value; }
        }
        public int DelayRamp
        {
            get { return delayRamp; }
            set { delayRamp = value; }
        }
        public int HoldingPower
        {
            get { return holdingPower; }
            set { holdingPower = value; }
        }
        /// <summary>
        /// TravelDirection is a plain int, not limited to particular values here.
        /// </summary>
        public int TravelDirection
        {
            get { return travelDirection; }
            set { travelDirection = value; }
        }
        public int HomePower
        {
            get { return homePower; }
            set { homePower = value; }
        }
        public int Limit
        {
            get { return limit; }
            set { limit = value; }
        }
        public int InertiaTime
        {
            get { return inertiaTime; }
            set { inertiaTime = value; }
        }
        public int SpeedFactor
        {
            get { return speedFactor; }
            set { speedFactor = value; }
        }
        /// <summary>
        /// Like every property, any int is kept as given: setting -5 stores and returns -5.
        /// </summary>
        public int WorktableSizeInsteps
        {
            get { return worktableSizeInsteps; }
            set { worktableSizeInsteps = value; }
        }
    }
}
