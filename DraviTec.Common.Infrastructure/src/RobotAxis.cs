namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Robot axes the application names when it moves an axis or reads and resets its usage
    /// count. The service pages spell some axes in a second way; those names stand for the same
    /// axis, so the engine treats both spellings alike.
    /// </summary>
    public enum RobotAxis
    {
        XAxis,
        YAxis,
        ZAxis,
        PipettorAxis,
        PincherAxis,
        PAxis = PipettorAxis,
        X_Axis = XAxis,
        Y_Axis = YAxis
    }
}
