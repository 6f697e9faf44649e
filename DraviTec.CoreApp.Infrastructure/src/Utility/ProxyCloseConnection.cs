using System;
using System.ServiceModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;

namespace DraviTec.CoreApp.Infrastructure.Utility
{
    /// <summary>
    /// Ends a client connection to the core engine.
    /// </summary>
    public static class ProxyCloseConnection
    {
        /// <summary>
        /// Closes the proxy; a faulted proxy, or one whose close fails, is aborted instead, and
        /// the failure is logged.
        /// </summary>
        /// <param name="proxy">The proxy to the engine; null is ignored.</param>
        /// <param name="logger">The logger for a failed close.</param>
        public static void CloseConnection(ICommunicationObject proxy, IRalsatraLoggerFacade logger)
        {
            if (proxy == null)
            {
                return;
            }

            if (proxy.State == CommunicationState.Faulted)
            {
                proxy.Abort();
                return;
            }

            try
            {
                if (proxy.State != CommunicationState.Closed)
                {
                    proxy.Close();
                }
            }
            catch (CommunicationException communicationException)
            {
                Log(logger, communicationException);
                proxy.Abort();
            }
            catch (TimeoutException timeoutException)
            {
                Log(logger, timeoutException);
                proxy.Abort();
            }
        }

        private static void Log(IRalsatraLoggerFacade logger, Exception exception)
        {
            if (logger != null)
            {
                logger.Log(RalsatraLogCategory.Service, exception);
            }
        }
    }
}
