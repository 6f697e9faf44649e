namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// A tube of a worktable adapter as a run report lists it.
    /// </summary>
    public class WorktableAdapterTube
    {
        public string Labware { get; set; }

        public string Adapter { get; set; }

        public string Position { get; set; }

        public string RequiredVolume { get; set; }

        public string Tube { get; set; }
    }
}
