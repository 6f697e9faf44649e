using System.ServiceModel;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// The run control of the engine that the application plug-ins reach through the run
    /// control proxy.
    /// </summary>
    [ServiceContract]
    public interface IRunControl
    {
        [OperationContract]
        void PauseRun();

        [OperationContract]
        void ResumeRun();
    }
}
