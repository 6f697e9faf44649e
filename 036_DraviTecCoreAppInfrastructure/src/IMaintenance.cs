namespace DraviTec.CoreApp.Infrastructure
{
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

    /// <summary>
    /// The troubleshooting tests of the elution and channeling block that the maintenance service
    /// runs and answers with their overall status.
    /// </summary>
    public interface IMaintenance
    {
        TestResultStatus ChannelingBlockTest();

        TestResultStatus ElutionChamberBleedDownTimeTest();

        TestResultStatus ElutionChamberClearanceTestElutionSide();

        TestResultStatus ElutionChamberVacuumTest();
    }
}
