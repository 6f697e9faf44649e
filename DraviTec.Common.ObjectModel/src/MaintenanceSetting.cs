/*
 * Holds nine integer maintenance thresholds as a plain mutable object: five usage limits and four
 * maximum times, each stored in a private field behind a get/set property. Nothing is computed or
 * checked, so properties can be set in any order.
 */
namespace DraviTec.Common.ObjectModel
{
    public class MaintenanceSetting
    {
        private int _pipettorHeadUsageLimit;
        private int _pinchValveUsageLimit;
        private int _xAxisUsageLimit;
        private int _yAxisUsageLimit;
        private int _zAxisUsageLimit;
        /// <summary>
        /// The MaxTime values are kept apart from the usage limits, and no code here relates one
        /// group to the other.
        /// </summary>
        private int _pipettorHeadMaxTime;
        private int _pinchValveMaxTime;
        private int _hepaFilterMaxTime;
        private int _vacuumFilterMaxTime;

        /// <summary>
        /// Assigns nothing, so every threshold stays at 0 until its property is set.
        /// </summary>
        public MaintenanceSetting()
        {
        }

        /// <summary>
        /// Setters store values unchecked, so zero or negative limits are accepted as given.
        /// </summary>
        public int PipettorHeadUsageLimit
        {
            get { return this._pipettorHeadUsageLimit; }
            set { this._pipettorHeadUsageLimit = value; }
        }

        public int PinchValveUsageLimit
        {
            get { return this._pinchValveUsageLimit; }
            set { this._pinchValveUsageLimit = value; }
        }

        public int XAxisUsageLimit
        {
            get { return this._xAxisUsageLimit; }
            set { this._xAxisUsageLimit = value; }
        }

        public int YAxisUsageLimit
        {
            get { return this._yAxisUsageLimit; }
            set { this._yAxisUsageLimit = value; }
        }

        public int ZAxisUsageLimit
        {
            get { return this._zAxisUsageLimit; }
            set { this._zAxisUsageLimit = value; }
        }

        public int PipettorHeadMaxTime
        {
            get { return this._pipettorHeadMaxTime; }
            set { this._pipettorHeadMaxTime = value; }
        }

        public int PinchValveMaxTime
        {
            get { return this._pinchValveMaxTime; }
            set { this._pinchValveMaxTime = value; }
        }

        public int HEPAFilterMaxTime
        {
            get { return this._hepaFilterMaxTime; }
            set { this._hepaFilterMaxTime = value; }
        }

        /// <summary>
        /// Like every property here, this reads and writes its backing field directly.
        /// </summary>
        public int VacuumFilterMaxTime
        {
            get { return this._vacuumFilterMaxTime; }
            set { this._vacuumFilterMaxTime = value; }
        }
    }
}
