namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Interface for the robot state classes
    /// </summary>
    public interface IRobotState
    {
        /// <summary>
        /// Triggers re-initialization
        /// </summary>
        void REInit();
    }
}
