using System.ServiceModel;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// The run planning of the engine that the application plug-ins reach through the run
    /// planning proxy.
    /// </summary>
    [ServiceContract]
    public interface IRunPlanning
    {
        [OperationContract]
        RunConfiguration PlanRun(RunConfiguration runConfiguration);
    }
}
