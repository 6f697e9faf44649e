using System.ServiceModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Monitoring operations of the engine. A client subscribes to the message classes it wants,
    /// and the engine sends those messages back through <see cref="IMonitoringCallback"/>.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IMonitoringCallback))]
    public interface ICoreEngineMonitoringProxy : ICommunicationObject
    {
        [OperationContract]
        void Subscribe(MessageClass messageClass);

        [OperationContract]
        void Unsubscribe(MessageClass messageClass);

        [OperationContract]
        string GetCoreEngineVersion();

        [OperationContract]
        bool GetIsSimulationMode();
    }
}
