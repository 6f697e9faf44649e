/*
 * Numbers the robot's motor axes and devices for lookups such as the AxisStepMode table of
 * IRobotConstants, with many alias names sharing each number. These numbers differ from Axis (X is
 * 1 here and 32 there), so casting between the two enums does not map a name to the same name.
 */
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.CoreEngine.Infrastructure
{
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Can't use FlagsAttributes here.")]
    public enum GlobalAxis
    {
        None = 0, //0x00
        XAxis, // 0x01
        YAxis, // 0x02
        ZAxis, // 0x03
        PAxis, // 0x04
        /// <summary>
        /// Values are set by hand and are not in order: Lamp (7) is below Vacuum (8) although it is
        /// declared after it.
        /// </summary>
        Vacuum = 8,
        PinchValve = 11,
        Lamp = 7,
        HEPAFilter = 12,
        X = XAxis,
        RobotX = XAxis,
        XyAxis = XAxis,
        Bar = XAxis,
        GripperXAxis = XAxis,
        Y = YAxis,
        RobotY = YAxis,
        GripperYAxis = YAxis,
        Z = ZAxis,
        Ejector = ZAxis,
        GripperZAxis = ZAxis,
        PipettingAxis = PAxis,
        TipAdapterAxis = PAxis,
        TipHead = PAxis,
        Gripper = PAxis,
        TipZAxis = PAxis,
        PlungerAxis = PAxis,
        Exchange = Vacuum,
        VacuumPump = Vacuum,
        LeftChannelAxis = Vacuum,
        PinchValveAxis = PinchValve,
        RightChannelAxis = PinchValve,
        HepaFilterAxis = HEPAFilter,
        HepaFilter = HEPAFilter,
        UvAxis = Lamp
    }
}
