namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// A row of the run report's task table: a task of each half of the task list.
    /// </summary>
    public class RunTaskTO
    {
        public string FirstHalfTask { get; set; }

        public string SecondHalfTask { get; set; }
    }
}
