using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;

namespace DraviTec.CoreEngine.Monitoring
{
    /// <summary>
    /// Gives the callback channel of the client whose WCF call is being served.
    /// </summary>
    public class OperationContextService : IOperationContextService
    {
        /// <summary>
        /// Gets callback channel to client.
        /// </summary>
        /// <returns>Callback channel to client.</returns>
        public IMonitoringCallback GetCallbackChannel()
        {
            return OperationContext.Current.GetCallbackChannel<IMonitoringCallback>();
        }
    }
}
