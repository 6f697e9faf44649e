/*
 * Holds motion and calibration settings in plain classes whose properties only store and return
 * what callers assign, with no validation, conversion or links between fields. None of the classes
 * declares a constructor, so every field starts at its type's default (false, 0, 0.0, or the
 * default of the axis and socket types) until a caller sets it. DefaultCalibrationOffset differs
 * from the rest: its eight socket entries are static, so all instances and callers share the same
 * values, while only its SocketName property belongs to each instance.
 */
namespace DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO
{
	/// <summary>
	/// Holds one value per axis with nothing tying the four together, so a Speed read before all
	/// four setters have run returns the type default for any axis left unset.
	/// </summary>
	public class Speed
	{
		private XAxis xAxis;

		private YAxis yAxis;

		private ZAxis zAxis;

		private PAxis pAxis;

		public XAxis XAxis
		{
			get
			{
				return this.xAxis;
			}
			set
			{
				this.xAxis = value;
			}
		}

		public YAxis YAxis
		{
			get
			{
				return this.yAxis;
			}
			set
			{
				this.yAxis = value;
			}
		}

		public ZAxis ZAxis
		{
			get
			{
				return this.zAxis;
			}
			set
			{
				this.zAxis = value;
			}
		}

		public PAxis PAxis
		{
			get
			{
				return this.pAxis;
			}
			set
			{
				this.pAxis = value;
			}
		}
	}


	public class DefaultCalibrationOffset
	{
		private SocketName socket;

		/// <summary>
		/// These backing fields are static, so they are shared by every DefaultCalibrationOffset
		/// instance and exist without creating one; a value written through A1 in one place is what
		/// every later reader of A1 sees.
		/// </summary>
		private static Socket a1;

		private static Socket a2;

		private static Socket b1;

		private static Socket b2;

		private static Socket c1;

		private static Socket c2;

		private static Socket m1;

		private static Socket r1;

		public SocketName Socket
		{
			get
			{
				return this.socket;
			}
			set
			{
				this.socket = value;
			}
		}

		/// <summary>
		/// Reached through the class name rather than an instance, so assigning A1 changes it for
		/// all users at once, unlike Socket above, which is set per object.
		/// </summary>
		public static Socket A1
		{
			get
			{
				return DefaultCalibrationOffset.a1;
			}
			set
			{
				DefaultCalibrationOffset.a1 = value;
			}
		}

		public static Socket A2
		{
			get
			{
				return DefaultCalibrationOffset.a2;
			}
			set
			{
				DefaultCalibrationOffset.a2 = value;
			}
		}

		public static Socket B1
		{
			get
			{
				return DefaultCalibrationOffset.b1;
			}
			set
			{
				DefaultCalibrationOffset.b1 = value;
			}
		}

		public static Socket B2
		{
			get
			{
				return DefaultCalibrationOffset.b2;
			}
			set
			{
				DefaultCalibrationOffset.b2 = value;
			}
		}

		public static Socket C1
		{
			get
			{
				return DefaultCalibrationOffset.c1;
			}
			set
			{
				DefaultCalibrationOffset.c1 = value;
			}
		}

		public static Socket C2
		{
			get
			{
				return DefaultCalibrationOffset.c2;
			}
			set
			{
				DefaultCalibrationOffset.c2 = value;
			}
		}

		public static Socket M1
		{
			get
			{
				return DefaultCalibrationOffset.m1;
			}
			set
			{
				DefaultCalibrationOffset.m1 = value;
			}
		}

		public static Socket R1
		{
			get
			{
				return DefaultCalibrationOffset.r1;
			}
			set
			{
				DefaultCalibrationOffset.r1 = value;
			}
		}
	}

	/// <summary>
	/// Values are stored exactly as given; for example AttemptsMax and ConsistencyTolerance accept
	/// zero or negative numbers, and the code that reads them decides what such values mean.
	/// </summary>
	public class Dispense
	{
		private bool resetAtTubeTop;

		/// <summary>
		/// Stored independently of ResetAtTubeTop; setting one neither changes nor checks the
		/// other.
		/// </summary>
		private int resetAtTubeTopOffset;

		private bool successiveEqual;

		private int attemptsMax;

		private int consistencyTolerance;

		private bool resetFailIsFatal;

		public bool ResetAtTubeTop
		{
			get
			{
				return this.resetAtTubeTop;
			}
			set
			{
				this.resetAtTubeTop = value;
			}
		}

		public int ResetAtTubeTopOffset
		{
			get
			{
				return this.resetAtTubeTopOffset;
			}
			set
			{
				this.resetAtTubeTopOffset = value;
			}
		}

		public bool SuccessiveEqual
		{
			get
			{
				return this.successiveEqual;
			}
			set
			{
				this.successiveEqual = value;
			}
		}

		public int AttemptsMax
		{
			get
			{
				return this.attemptsMax;
			}
			set
			{
				this.attemptsMax = value;
			}
		}

		public int ConsistencyTolerance
		{
			get
			{
				return this.consistencyTolerance;
			}
			set
			{
				this.consistencyTolerance = value;
			}
		}

		public bool ResetFailIsFatal
		{
			get
			{
				return this.resetFailIsFatal;
			}
			set
			{
				this.resetFailIsFatal = value;
			}
		}
	}

	/// <summary>
	/// Mixes int and double fields with no shared rule; a double computed elsewhere can only go
	/// into an int property here through an explicit cast, which truncates toward zero, so (int)2.7
	/// stores 2 and (int)-2.7 stores -2.
	/// </summary>
	public class EjectorLocation
	{
		/// <summary>
		/// This limit is int while the Y and Z limits for the same location are double, so the
		/// three limits do not share a precision.
		/// </summary>
		private int tipXLimitForYLocation;

		private double tipYLimitForYLocation;

		private double tipZLimitForYLocation;

		private double tipXLimitForXLocation;

		private int tipZLimitForXLocation;

		private int tipZLimitForZLocation;

		private double tipEjectYOffset;

		private double tipHeadYOffset;

		/// <summary>
		/// TipEjectYAdjust is int while TipEjectXAdjust below is double, so the two adjustments do
		/// not share a precision either.
		/// </summary>
		private int tipEjectYAdjust;

		private int tipEjectXOffset;

		private double tipHeadXOffset;

		private double tipEjectXAdjust;

		private double tipEjectZOffset;

		private int lowStepSpeedForEjectorCal;

		private int lowPowerForEjectorCal;

		private int stepsForMotorTurn;

		private double relStartPosForEjectorCal;

		private double xDistanceOutOfEjectorSlot;

		/// <summary>
		/// DefaultX, DefaultY and DefaultZ start at 0.0 like every other numeric field here, so a
		/// new EjectorLocation reports zero defaults until they are assigned.
		/// </summary>
		private double defaultX;

		private double defaultY;

		private double defaultZ;

		public int TipXLimitForYLocation
		{
			get
			{
				return this.tipXLimitForYLocation;
			}
			set
			{
				this.tipXLimitForYLocation = value;
			}
		}

		public double TipYLimitForYLocation
		{
			get
			{
				return this.tipYLimitForYLocation;
			}
			set
			{
				this.tipYLimitForYLocation = value;
			}
		}

		public double TipZLimitForYLocation
		{
			get
			{
				return this.tipZLimitForYLocation;
			}
			set
			{
				this.tipZLimitForYLocation = value;
			}
		}

		public double TipXLimitForXLocation
		{
			get
			{
				return this.tipXLimitForXLocation;
			}
			set
			{
				this.tipXLimitForXLocation = value;
			}
		}

		public int TipZLimitForXLocation
		{
			get
			{
				return this.tipZLimitForXLocation;
			}
			set
			{
				this.tipZLimitForXLocation = value;
			}
		}

		public int TipZLimitForZLocation
		{
			get
			{
				return this.tipZLimitForZLocation;
			}
			set
			{
				this.tipZLimitForZLocation = value;
			}
		}

		public double TipEjectYOffset
		{
			get
			{
				return this.tipEjectYOffset;
			}
			set
			{
				this.tipEjectYOffset = value;
			}
		}

		public double TipHeadYOffset
		{
			get
			{
				return this.tipHeadYOffset;
			}
			set
			{
				this.tipHeadYOffset = value;
			}
		}

		public int TipEjectYAdjust
		{
			get
			{
				return this.tipEjectYAdjust;
			}
			set
			{
				this.tipEjectYAdjust = value;
			}
		}

		public int TipEjectXOffset
		{
			get
			{
				return this.tipEjectXOffset;
			}
			set
			{
				this.tipEjectXOffset = value;
			}
		}

		public double TipHeadXOffset
		{
			get
			{
				return this.tipHeadXOffset;
			}
			set
			{
				this.tipHeadXOffset = value;
			}
		}

		public double TipEjectXAdjust
		{
			get
			{
				return this.tipEjectXAdjust;
			}
			set
			{
				this.tipEjectXAdjust = value;
			}
		}

		public double TipEjectZOffset
		{
			get
			{
				return this.tipEjectZOffset;
			}
			set
			{
				this.tipEjectZOffset = value;
			}
		}

		public int LowStepSpeedForEjectorCal
		{
			get
			{
				return this.lowStepSpeedForEjectorCal;
			}
			set
			{
				this.lowStepSpeedForEjectorCal = value;
			}
		}

		public int LowPowerForEjectorCal
		{
			get
			{
				return this.lowPowerForEjectorCal;
			}
			set
			{
				this.lowPowerForEjectorCal = value;
			}
		}

		public int StepsForMotorTurn
		{
			get
			{
				return this.stepsForMotorTurn;
			}
			set
			{
				this.stepsForMotorTurn = value;
			}
		}

		public double RelStartPosForEjectorCal
		{
			get
			{
				return this.relStartPosForEjectorCal;
			}
			set
			{
				this.relStartPosForEjectorCal = value;
			}
		}

		public double XDistanceOutOfEjectorSlot
		{
			get
			{
				return this.xDistanceOutOfEjectorSlot;
			}
			set
			{
				this.xDistanceOutOfEjectorSlot = value;
			}
		}

		public double DefaultX
		{
			get
			{
				return this.defaultX;
			}
			set
			{
				this.defaultX = value;
			}
		}

		public double DefaultY
		{
			get
			{
				return this.defaultY;
			}
			set
			{
				this.defaultY = value;
			}
		}

		public double DefaultZ
		{
			get
			{
				return this.defaultZ;
			}
			set
			{
				this.defaultZ = value;
			}
		}
	}

	/// <summary>
	/// Each value is a byte, so the range is 0 to 255; an int variable holding 300 cast to byte
	/// stores 44 in an unchecked context because the cast wraps modulo 256, while in a checked
	/// context the same cast throws OverflowException.
	/// </summary>
	public class ExtendZ
	{
		private byte minDelay;

		private byte maxDelay;

		private byte delayRamp;

		private byte holdPower;

		private byte movePower;

		/// <summary>
		/// MinDelay and MaxDelay are stored separately, with no check that MinDelay stays at or
		/// below MaxDelay.
		/// </summary>
		public byte MinDelay
		{
			get
			{
				return this.minDelay;
			}
			set
			{
				this.minDelay = value;
			}
		}

		public byte MaxDelay
		{
			get
			{
				return this.maxDelay;
			}
			set
			{
				this.maxDelay = value;
			}
		}

		public byte DelayRamp
		{
			get
			{
				return this.delayRamp;
			}
			set
			{
				this.delayRamp = value;
			}
		}

		public byte HoldPower
		{
			get
			{
				return this.holdPower;
			}
			set
			{
				this.holdPower = value;
			}
		}

		public byte MovePower
		{
			get
			{
				return this.movePower;
			}
			set
			{
				this.movePower = value;
			}
		}
	}
}
