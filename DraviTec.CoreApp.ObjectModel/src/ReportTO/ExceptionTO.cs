namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// An exception of the run as a run report lists it.
    /// </summary>
    public class ExceptionTO
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string UserResponse { get; set; }
    }
}
