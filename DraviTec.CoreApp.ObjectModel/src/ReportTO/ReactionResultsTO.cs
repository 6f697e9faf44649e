namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// The result of a sample's output as a run report lists it.
    /// </summary>
    public class ReactionResultsTO
    {
        public string ActualContent { get; set; }

        public string Output { get; set; }

        public string SampleID { get; set; }

        public string SampleDescription { get; set; }

        public string Description { get; set; }

        public string Status { get; set; }
    }
}
