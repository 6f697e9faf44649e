namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    using System.Collections.Generic;

    /// <summary>
    /// The tasks of a run as a run report lists them, two per row.
    /// </summary>
    public class RunInformationTO
    {
        public RunInformationTO()
        {
            this.RunTasks = new List<RunTaskTO>();
        }

        public List<RunTaskTO> RunTasks { get; set; }
    }
}
