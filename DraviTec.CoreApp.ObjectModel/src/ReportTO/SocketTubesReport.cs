namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// A tube of a worktable socket as a run report lists it.
    /// </summary>
    public class SocketTubesReport
    {
        public string Position { get; set; }

        public string Content { get; set; }

        public string RequiredVolume { get; set; }

        public string Trough { get; set; }

        public string Labware { get; set; }
    }
}
