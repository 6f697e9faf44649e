using System;

namespace DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO
{
    /// <summary>
    /// Plain settings holder with no validation: any double, including zero or negative, is
    /// accepted and stored as given. A new instance holds 0 in every field until set.
    /// </summary>
    public class HeightCalibrationZ
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public HeightCalibrationZ()
        {
        }

        /// <summary>
        /// Normal Offset Parameter
        /// </summary>
        public double NormalOffset
        {
            get { return _normalOffset; }
            set { _normalOffset = value; }
        }

        /// <summary>
        /// Normal Tolerance Parameter
        /// </summary>
        public double NormalTolerance
        {
            // The tolerance is stored as given, so a negative value is not rejected here.
            get { return _normalTolerance; }
            set { _normalTolerance = value; }
        }

        /// <summary>
        /// Optimal Offset Parameter
        /// </summary>
        public double OptimalOffset
        {
            get { return _optimalOffset; }
            set { _optimalOffset = value; }
        }

        /// <summary>
        /// Optimal Tolerance Parameter
        /// </summary>
        public double OptimalTolerance
        {
            get { return _optimalTolerance; }
            set { _optimalTolerance = value; }
        }

        /// <summary>
        /// Upper Limit Offset Parameter
        /// </summary>
        public double UpperLimitOffset
        {
            // No check ties this to the normal or optimal offset; callers must keep the relation
            // they expect between these values themselves.
            get { return _upperLimitOffset; }
            set { _upperLimitOffset = value; }
        }

        /// <summary>
        /// Approach Distance Parameter
        /// </summary>
        public double ApproachDistance
        {
            get { return _approachDistance; }
            set { _approachDistance = value; }
        }

        /// <summary>
        /// Probe Distance Offset Parameter
        /// </summary>
        public double ProbeDistanceOffset
        {
            get { return _probeDistanceOffset; }
            set { _probeDistanceOffset = value; }
        }

        /// <summary>
        /// Probe Step Speed Parameter
        /// </summary>
        public double ProbeStepSpeed
        {
            get { return _probeStepSpeed; }
            set { _probeStepSpeed = value; }
        }

        /// <summary>
        /// Probe Stepper Power Parameter
        /// </summary>
        public Int32 ProbePower
        {
            // Unlike the other settings this is an integer, so a fractional power from a source
            // cannot be held here without conversion.
            get { return _probePower; }
            set { _probePower = value; }
        }

        private double _normalOffset;

        private double _normalTolerance;

        private double _optimalOffset;

        private double _optimalTolerance;

        private double _upperLimitOffset;

        private double _approachDistance;

        private double _probeDistanceOffset;

        private double _probeStepSpeed;

        private Int32 _probePower;
    }

    /// <summary>
    /// Options for inhibiting A1 skip
    /// </summary>
    public class InhibitA1
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public InhibitA1()
        {
        }


        /// <summary>
        /// Y offset for checking if a socket is in use
        /// </summary>
        public int YSocketOffset
        {
            // Both socket offsets are integers, unlike the double-valued height settings above, so
            // they cannot carry fractional distances.
            get { return _ySocketOffset; }
            set { _ySocketOffset = value; }
        }

        /// <summary>
        /// X offset for checking if a socket is in use
        /// </summary>
        public int XOffsetBesideA1
        {
            get { return _xOffsetBesideA1; }
            set { _xOffsetBesideA1 = value; }
        }

        /// <summary>
        /// Both offsets default to 0 until set, which leaves the check position unshifted from the
        /// reference point.
        /// </summary>
        private int _ySocketOffset;

        private int _xOffsetBesideA1;
    }
}
