namespace DraviTec.CoreApp.Infrastructure
{
    using System.ServiceModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

    /// <summary>
    /// The troubleshooting tests of the elution and channeling block that the maintenance service
    /// runs and answers with their overall status. The maintenance proxy carries them (the application
    /// casts it to this interface); it sits here, beside that contract, under the application's namespace.
    /// </summary>
    [ServiceContract]
    public interface IMaintenance
    {
        [OperationContract]
        TestResultStatus ChannelingBlockTest();

        [OperationContract]
        TestResultStatus ElutionChamberBleedDownTimeTest();

        [OperationContract]
        TestResultStatus ElutionChamberClearanceTestElutionSide();

        [OperationContract]
        TestResultStatus ElutionChamberVacuumTest();
    }
}
