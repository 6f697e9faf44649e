namespace DraviTec.CoreApp.CommonDialogs.Utility
{
  /// <summary>
  /// CN : The movement type for the robot.
  /// </summary>
  public enum RobotMovementType
  {
    /// <summary>
    /// CN : The slow movement speed.
    /// </summary>
    Slow = 0,

    /// <summary>
    /// CN : The fast movement speed.
    /// </summary>
    Fast = 1,

    /// <summary>
    /// CN : The very fast movement speed.
    /// </summary>
    Extreme = 2
  }
}
