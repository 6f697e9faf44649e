using System.ServiceModel;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Run planning operations of the engine: planning and starting a run.
    /// </summary>
    [ServiceContract]
    public interface ICoreEngineRunPlanningProxy : IRunPlanning, ICommunicationObject
    {
        [OperationContract]
        RunTasksAndResults ExecuteRun(RunConfiguration runConfiguration);
    }
}
