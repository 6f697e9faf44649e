using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace DraviTec.CoreApp.Infrastructure.CoreEngineProxy
{
    /// <summary>
    /// Creates the application's client proxies to the core engine. Each contract
    /// (<c>ICoreEngine*Proxy</c>) extends <see cref="ICommunicationObject"/>, so the channel a
    /// <see cref="ChannelFactory{TChannel}"/> creates is the whole proxy: the operations go to the
    /// engine and Close/Abort/State act on the connection. The endpoint (address and binding) of
    /// each contract comes from the application's configuration (system.serviceModel/client).
    /// </summary>
    public class CoreEngineProxyFactory
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<Type, ChannelFactory> factories = new Dictionary<Type, ChannelFactory>();
        private readonly string endpointConfigurationName;

        /// <summary>
        /// Initializes a new instance that takes, for each contract, the one client endpoint the
        /// configuration declares for it.
        /// </summary>
        public CoreEngineProxyFactory()
            : this("*")
        {
        }

        /// <summary>
        /// Initializes a new instance that takes the named client endpoint of the configuration.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint name; "*" takes the only endpoint of the contract.</param>
        public CoreEngineProxyFactory(string endpointConfigurationName)
        {
            this.endpointConfigurationName = endpointConfigurationName;
        }

        /// <summary>
        /// Opens a new channel of the contract <typeparamref name="TProxy"/> to the engine.
        /// </summary>
        public TProxy Create<TProxy>() where TProxy : class
        {
            ChannelFactory<TProxy> factory = (ChannelFactory<TProxy>)this.GetFactory(typeof(TProxy),
                () => new ChannelFactory<TProxy>(this.endpointConfigurationName));
            return factory.CreateChannel();
        }

        /// <summary>
        /// Opens a new duplex channel of the contract <typeparamref name="TProxy"/> to the engine;
        /// the engine's callbacks go to the service object of <paramref name="callbackInstance"/>.
        /// </summary>
        public TProxy CreateDuplex<TProxy>(InstanceContext callbackInstance) where TProxy : class
        {
            DuplexChannelFactory<TProxy> factory = (DuplexChannelFactory<TProxy>)this.GetFactory(typeof(TProxy),
                () => new DuplexChannelFactory<TProxy>(callbackInstance, this.endpointConfigurationName));
            return factory.CreateChannel(callbackInstance);
        }

        private ChannelFactory GetFactory(Type contract, Func<ChannelFactory> create)
        {
            lock (this.syncRoot)
            {
                ChannelFactory factory;
                if (!this.factories.TryGetValue(contract, out factory) || factory.State == CommunicationState.Faulted)
                {
                    factory = create();
                    this.factories[contract] = factory;
                }

                return factory;
            }
        }
    }
}
