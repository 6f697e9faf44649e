namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// One worktable position as a run report shows it.
    /// </summary>
    public class WorktableInformationTO
    {
        public string Position { get; set; }

        public string TypeInformation { get; set; }

        public string Description { get; set; }
    }
}
