namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// A plate of a worktable socket as a run report lists it.
    /// </summary>
    public class WorktablePlateSocket
    {
        public string Type { get; set; }

        public string Labware { get; set; }

        public string Adapter { get; set; }

        public string RequiredVolume { get; set; }
    }
}
