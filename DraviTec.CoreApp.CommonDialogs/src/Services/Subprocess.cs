namespace DraviTec.CoreApp.CommonDialogs.Services
{
    /// <summary>
    /// The subprocess of a protocol whose progress a task's service calculates. Subprocesses of
    /// equal priority run side by side; the run page orders and sums the tasks' times by it.
    /// </summary>
    public class Subprocess
    {
        /// <summary>
        /// Gets or sets the priority of the subprocess.
        /// </summary>
        public int SubprocessPriority { get; set; }
    }
}
