/*
 * Decides whether the user may activate the cycler environment, and which environment to switch to
 * once its view loads. Each stage override wraps its base-class call between a pair of perf-log
 * calls. GetInstrumentState fetches the instrument through a container-resolved proxy and stores
 * it in a shared field. OnPrepare, OnViewLoaded and the core-engine status handler all read that
 * field. OnPrepare subscribes two status events that keep UserCanActivate current, and OnRelease
 * removes them with the same handlers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using DraviTec.CoreApp.Instrument.Resources;
using DraviTec.CoreApp.Infrastructure.Utility;
using Unity;
using Unity.Resolution;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using DraviTec.Common.Infrastructure;
using ICoreEngineRobotAccessProxy = DraviTec.Common.Infrastructure.ICoreEngineRobotAccessProxy;

namespace DraviTec.CoreApp.Instrument 
{
    /// <summary>
    /// The View Model for the Cycler Environment View.
    /// </summary>
    public class CyclerEnvironmentViewModel : EnvironmentViewModelBase, ICyclerEnvironmentViewModel
    {

        /// <summary>
        /// Kept from the constructor and used from OnPrepare onward, both to subscribe to status
        /// events and to publish environment switches.
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Last instrument returned by the proxy, null until a fetch succeeds. A fetch that throws
        /// leaves the earlier value in place, so later checks read that value.
        /// </summary>
        private DraviTec.Common.Infrastructure.Instrument _connectedInstrument;

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="container">Unity container.</param>
        /// <param name="eventAggregator">Event aggregator.</param>
        public CyclerEnvironmentViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            OnViewModelCreatePerfLog();

            CreateLocalCommands();
            DisplayName = Labels.CyclerEnvironment_ViewModel_DisplayName_lbl;
            this._eventAggregator = eventAggregator;

            // Activation stays off until OnPrepare or one of the status handlers finds a usable
            // instrument state.
            UserCanActivate = false;
            
            OnViewModelCreatePerfLog();
        }

        #region Overrides

        /// <summary>
        /// Prepare stage : Initializes the ViewModel after its Dependencies are injected.
        /// </summary>
        protected override void OnPrepare()
        {

            OnPrepareDependenciesPerfLog();

            base.OnPrepare();

            // These handlers are unsubscribed in OnRelease, so subscribing here pairs with that
            // release.
            _eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(IsCoreEngineAvailable);
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumentStae);

            GetInstrumentState();

            // This can only switch activation on; it never switches it off. A null instrument, or
            // one in the error or disconnecting state, leaves the false set by the constructor or
            // by a failed fetch.
            if (_connectedInstrument != null
                && !(_connectedInstrument.InstrumentState).Equals(InstrumentState.ConnectedDisconnectedWithError)
                && !(_connectedInstrument.InstrumentState).Equals(InstrumentState.Disconnecting))
            {
                UserCanActivate = true;
            }
            OnPrepareDependenciesPerfLog();
        }

        /// <summary>
        /// Retrieves the state of the instrument.
        /// </summary>
        private void GetInstrumentState()
        {
            // A new proxy is resolved with no overrides on every call, and the finally block
            // closes it whether the fetch succeeds or throws.
            var proxy = Container.Resolve<ICoreEngineRobotAccessProxy>(new ResolverOverride[] { });
            try
            {
                _connectedInstrument = proxy.FetchConnectedInstrument();
            }
            catch (EndpointNotFoundException exp)
            {
                // EndpointNotFoundException derives from CommunicationException, so this clause
                // must come before the general one. Each handled failure is logged and disables
                // activation. Other exception types propagate after the proxy is closed.
                GetLogger().Log(RalsatraLogCategory.Error, exp);
                UserCanActivate = false;
            }
            catch (TimeoutException ex)
            {
                GetLogger().Log(RalsatraLogCategory.Error, ex);
                UserCanActivate = false;
            }
            catch (CommunicationException ex)
            {
                GetLogger().Log(RalsatraLogCategory.Error, ex);
                UserCanActivate = false;
            }
            finally
            {
                CloseConnection(proxy);
            }
        }

        /// <summary>
        /// Activate stage : Loads data necessary to set up the ViewModel into its Views.
        /// </summary>
        protected override void OnActivate()
        {
            OnActivateDependenciesPerfLog();

            base.OnActivate();

            OnActivateDependenciesPerfLog();
        }

        /// <summary>
        /// NotifyViewAvailable stage.
        /// </summary>
        protected override void OnViewLoaded()
        {
            OnNotifyDependenciesPerfLog();

            base.OnViewLoaded();
            
            GetInstrumentState();
            // Only these three states send the user to the experiment environment and announce a
            // running experiment. Every other state, including a null instrument after a failed
            // fetch, takes the service branch. For example, IdleStandby goes to experiment, while
            // Disconnecting goes to service.
            if (_connectedInstrument != null
                && (_connectedInstrument.InstrumentState == InstrumentState.ExperimentCompleted
                || _connectedInstrument.InstrumentState == InstrumentState.IdleStandby
                || _connectedInstrument.InstrumentState == InstrumentState.RunningExperiment))
            {
                _eventAggregator.GetEvent<SwitchEnvironmentEvent>().
                    Publish(new SwitchEnvironmentArguments(Labels.Experiment_Environment_Title_lbl));

                _eventAggregator.GetEvent<RunningExperimentOnInstrumentEvent>()
                    .Publish(new RunningExperimentOnInstrumentEventArgs());
                
            }
            else
            {
                // The switch is published before the service tab is activated, mirroring the order
                // of the experiment branch.
                _eventAggregator.GetEvent<SwitchEnvironmentEvent>().
                    Publish(new SwitchEnvironmentArguments(Labels.Service_Environment_Title_lbl));

                _eventAggregator.GetEvent<ActivateServiceEnvironmentTabEvent>().Publish(
                    new ActivateServiceEnvironmentTabEventArgs(true));
            }
            OnNotifyDependenciesPerfLog();
        }

        /// <summary>
        /// Deactivate stage.
        /// </summary>
        protected override void OnDeactivate()
        {
            OnDeactivateDependenciesPerfLog();

            base.OnDeactivate();

            OnDeactivateDependenciesPerfLog();
        }

        /// <summary>
        /// Releases any resources.
        /// </summary>
        protected override void OnRelease()
        {
            OnReleaseDependenciesPerfLog();

            base.OnRelease();

            // The method groups match those given to Subscribe in OnPrepare, so the handlers added
            // there are the ones removed.
            _eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(IsCoreEngineAvailable);
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumentStae);

            OnReleaseDependenciesPerfLog();
        }

        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Reevaluate IsExecutable property for all the Commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion

        /// <summary>
        /// Determine whether a user can access experiment enviorment
        /// based on the core engine and UI connection status. 
        /// </summary>
        /// <param name="args">Values of current Status for communication between
        /// Core engine and UI.</param>
        private void IsCoreEngineAvailable(CoreEngineStatusCheckEventArgs args)
        {
            GetInstrumentState();
            // All three conditions must hold. For example, if IsCoreEngineRunning is false,
            // activation is disabled even with a healthy instrument. If the engine is running but
            // the fetch threw and no instrument was ever stored, activation is also disabled.
            if (args.IsCoreEngineRunning && _connectedInstrument != null
                && !(_connectedInstrument.InstrumentState).Equals(InstrumentState.ConnectedDisconnectedWithError)
                && !(_connectedInstrument.InstrumentState).Equals(InstrumentState.Disconnecting))
            {
                UserCanActivate = true;
            }
            else
            {
                UserCanActivate = false;
            }
        }

        /// <summary>
        /// Determine whether a user can access experiment enviorment
        /// based on the instrument state. 
        /// </summary>
        /// <param name="args">Current status of the instrument.</param>
        private void OnInstrumentStae(InstrumentStatusEventArgs args)
        {
            // Decides from the event arguments alone, without querying the proxy. Any state other
            // than these two enables activation, even when _connectedInstrument is still null.
            if (args.InstrumentState == InstrumentState.ConnectedDisconnectedWithError
                || args.InstrumentState == InstrumentState.Disconnecting)
            {
                UserCanActivate = false;
            }
            else
            {
                UserCanActivate = true;
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // The null check skips closing when resolution produced no proxy. Closing and error
            // logging are delegated to ProxyCloseConnection with this view model's logger.
            if (proxy != null)
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
        }
    }
}
