namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Values 32 to 41 are the motor axes. The Min and Max members reuse those numbers as range
    /// bounds, so an axis is internal when 32 &lt;= value &lt;= 41.
    /// </summary>
    public enum Axis
    {
        None = 0,
        XAxis = 32,
        YAxis = 33,
        ZAxis = 34,
        PAxis = 35,
        /// <summary>
        /// Slave axes 36 to 41 form the external range. Each slave has an A and a B axis, so slave
        /// 2 maps to 38 and 39.
        /// </summary>
        Slave1A = 36,
        Slave1B = 37,
        Slave2A = 38,
        Slave2B = 39,
        Slave3A = 40,
        Slave3B = 41,
        /// <summary>
        /// UVLight and HEPAFan lie outside both axis ranges, so range checks never treat them as
        /// motors.
        /// </summary>
        UVLight = 11,
        HEPAFan = 13,
        MinInternalAxis = 32,
        MaxInternalAxis = 41,
        MinExternalAxis = 36,
        MaxExternalAxis = 41,
        /// <summary>
        /// Other names callers use for the four motor axes: they share the numbers above, so they
        /// find the same entries in the per-axis tables of RobotConstants and RobotState.
        /// </summary>
        X = XAxis,
        X1 = XAxis,
        Master = XAxis,
        Y = YAxis,
        Yt = YAxis,
        Yb = YAxis,
        Slave1 = YAxis,
        Z = ZAxis,
        LiquidLevelSensing = ZAxis,
        Slave2 = ZAxis,
        P = PAxis,
        Pipette = PAxis,
        TipHeadP = PAxis,
        PipettingAxis = PAxis,
        Slave3 = PAxis,
        /// <summary>
        /// Devices of their own, numbered after the slave axes.
        /// </summary>
        LateralCarriage = XAxis,
        EjectorX = XAxis,
        GripperXAxis = XAxis,
        EjectorY = YAxis,
        GripperYAxis = YAxis,
        VerticalCarriageLeft = ZAxis,
        EjectorZ = ZAxis,
        GripperZAxis = ZAxis,
        TipZAxis = PAxis,
        PseudoOriginP = PAxis,
        LeftChannelAxis = Slave1A,
        RightChannelAxis = Slave1B,
        Accessory1 = Slave2A,
        Accessory3 = Slave3A,
        SerialAcc1 = Slave2B,
        SerialAcc2 = Slave3B
    }
}
