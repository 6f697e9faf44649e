namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    /// <summary>
    /// The progress of the running check: the progress timer of the workflow and the last
    /// percentage it published.
    /// </summary>
    public partial class CheckHomeOptoAlignmentController
    {
        private int progressValue;

        /// <summary>
        /// Starts the progress timer of the check for the time the engine estimated.
        /// </summary>
        /// <param name="durationInSeconds">The estimated duration of the check.</param>
        /// <param name="publishProgress">Whether each second is published as progress.</param>
        private void InitializeProgressForConnectionCheck(int durationInSeconds, bool publishProgress)
        {
            this.progressValue = 0;
            this.InitializeProgressTimer(durationInSeconds, publishProgress);
        }

        /// <summary>
        /// Keeps the percentage the progress timer published.
        /// </summary>
        /// <param name="value">The percentage of the check's estimated duration that has passed.</param>
        private void ProgressBarValueChanged(int value)
        {
            this.progressValue = value;
        }
    }
}
