namespace DraviTec.CoreApp.ObjectModel.ReportTO
{
    /// <summary>
    /// The instrument's state as a run report shows it: the HEPA filter and the due dates of the
    /// maintenance tasks.
    /// </summary>
    public class InstrumentInformationTO
    {
        public string HEPAFilter { get; set; }

        public string PipettorHeadScheduled { get; set; }

        public string HEPAFilterScheduled { get; set; }

        public string PinchValveScheduled { get; set; }

        public string VacuumFilterScheduled { get; set; }

        public bool IsDisplayMultipleRows { get; set; }
    }
}
