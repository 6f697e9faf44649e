namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    using Unity;

    /// <summary>
    /// The run progress window with a clock: the run progress view model (its tasks, timer and
    /// overall progress) shown in the view with the real time clock.
    /// </summary>
    public class RunProgressWithClockViewModel : RunProgressViewModel, IRunProgressViewWithClockModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RunProgressWithClockViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        public RunProgressWithClockViewModel(IUnityContainer container)
            : base(container)
        {
        }
    }
}
