using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Unity;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreEngine.Monitoring
{
    /// <summary>
    /// Logs through the logger facade and sends status messages, states and progress to the clients
    /// that subscribed over WCF. Status messages go to the clients subscribed to their message class;
    /// states and progress go to every subscribed client. A client is known by its session: each call
    /// of a client can bring a new callback proxy of the same session.
    /// </summary>
    public class MonitoringManager : IMonitoringManager
    {
        private readonly IUnityContainer _container;

        private readonly IRalsatraLoggerFacade _logger;

        private readonly object _syncRoot = new object();

        private readonly Dictionary<MessageClass, Dictionary<object, IMonitoringCallback>> _subscribers = new Dictionary<MessageClass, Dictionary<object, IMonitoringCallback>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoringManager"/> class.
        /// </summary>
        /// <param name="container">The container of the engine.</param>
        /// <param name="logger">The logger facade.</param>
        public MonitoringManager(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            _container = container;
            _logger = logger;
            Instrument = new Instrument { InstrumentState = InstrumentState.NotConnected };
        }

        /// <summary>
        /// Gets or sets the instrument the engine works with.
        /// </summary>
        public Instrument Instrument { get; set; }

        #region Subscription

        public void Subscribe(MessageClass messageClass)
        {
            IMonitoringCallback callback = _container.Resolve<IOperationContextService>().GetCallbackChannel();
            lock (_syncRoot)
            {
                Dictionary<object, IMonitoringCallback> callbacks;
                if (!_subscribers.TryGetValue(messageClass, out callbacks))
                {
                    callbacks = new Dictionary<object, IMonitoringCallback>();
                    _subscribers.Add(messageClass, callbacks);
                }

                callbacks[SubscriberKey(callback)] = callback;
            }
        }

        public void Subscribe(StatusMessage statusMessage)
        {
            throw new NotSupportedException();
        }

        public void SubscribeForUserInterventionAndHeartbeat()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Takes the calling client off the user intervention messages.
        /// </summary>
        public void UnsubscribeForUserInterventionAndHeartbeat()
        {
            Unsubscribe(MessageClass.UserIntervention);
        }

        public void Unsubscribe(MessageClass messageClass)
        {
            IMonitoringCallback callback = _container.Resolve<IOperationContextService>().GetCallbackChannel();
            lock (_syncRoot)
            {
                Dictionary<object, IMonitoringCallback> callbacks;
                if (_subscribers.TryGetValue(messageClass, out callbacks))
                {
                    callbacks.Remove(SubscriberKey(callback));
                }
            }
        }

        public void Unsubscribe(StatusMessage statusMessage)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Reports

        /// <summary>
        /// Logs the message and asks the clients subscribed to its class; the answer of the first
        /// client that answers is returned, the message itself when no client answers.
        /// </summary>
        public StatusMessage ReportContinuationMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory)
        {
            LogStatusMessage(statusMessage, coreEngineLogCategory);
            foreach (IMonitoringCallback callback in GetSubscribers(statusMessage.MessageClass))
            {
                StatusMessage answer = null;
                if (Send(callback, c => answer = c.ReportContinuationMessage(statusMessage)) && answer != null)
                {
                    return answer;
                }
            }

            return statusMessage;
        }

        public void ReportNonContinuationMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory)
        {
            LogStatusMessage(statusMessage, coreEngineLogCategory);
            foreach (IMonitoringCallback callback in GetSubscribers(statusMessage.MessageClass))
            {
                Send(callback, c => c.ReportNonContinuationMessage(statusMessage));
            }
        }

        public void ReportTaskProgressStatus(List<Task> taskList)
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                Send(callback, c => c.ReportTaskProgressStatus(taskList));
            }
        }

        public void ReportRunScriptExecutionLine(int lineNumber)
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                Send(callback, c => c.ReportRunScriptExecutionLine(lineNumber));
            }
        }

        public void SetAndReportInstrumentState(InstrumentState instrumentState)
        {
            Instrument.InstrumentState = instrumentState;
            ReportInstrumentState();
        }

        public void ReportInstrumentState()
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                Send(callback, c => c.ReportInstrumentState(Instrument));
            }
        }

        /// <summary>
        /// Puts the state of the liquid onto its wells on the run's worktable, which the
        /// application is shown.
        /// </summary>
        public void ReportLiquidState(LiquidInformation liquidInfo)
        {
            _container.Resolve<IRuntimeInventory>().ReportLiquidStateForBothInstrument(liquidInfo);
        }

        public void ReportLidState(LidState lidException)
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                Send(callback, c => c.ReportLidState(lidException));
            }
        }

        /// <summary>
        /// Shows the clogging well dialog on the first client that answers; the dialog object is
        /// returned unchanged when none does.
        /// </summary>
        public CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO, CoreEngineLogCategory coreEngineLogCategory)
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                CloggingWellDialogTO answer = null;
                if (Send(callback, c => answer = c.ReportShowCloggingWellDialog(cloggingWellDialogTO)) && answer != null)
                {
                    return answer;
                }
            }

            return cloggingWellDialogTO;
        }

        public void ReportTestCompletedStatus(TestResult testResult)
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                Send(callback, c => c.ReportTestCompletedStatus(testResult));
            }
        }

        public void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition)
        {
            foreach (IMonitoringCallback callback in GetSubscribers(null))
            {
                Send(callback, c => c.ReportTroubleshootingTestsValues(currentPressure, targetPressure, pumpPowerPercent, pumpState, currentPinchValvePosition, currentCarriagePosition));
            }
        }

        #endregion

        #region Logging

        public void Log(RalsatraLogLevel logLevel, CoreEngineLogCategory logCategory, RalsatraMessage message)
        {
            _logger.Log(logLevel, ToLogCategory(logCategory), message);
        }

        public void Log(CoreEngineLogCategory logCategory, Exception ex)
        {
            _logger.Log(ToLogCategory(logCategory), ex);
        }

        public void Log(CoreEngineLogCategory logCategory, Exception ex, bool ignoreException)
        {
            _logger.Log(ToLogCategory(logCategory), ex, ignoreException);
        }

        public void Log(RalsatraLogLevel level, CoreEngineLogCategory logCategory, RalsatraMessageBase messageWrapper)
        {
            _logger.Log(level, ToLogCategory(logCategory), messageWrapper);
        }

        public void LogCurrentTaskStatus(Task currentTask)
        {
            _logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.CoreEngine, new FixedValueRalsatraMessage(string.Format(CultureInfo.InvariantCulture, "Task {0} ({1}): {2}, {3:0}%", currentTask.TaskName, currentTask.TaskId, currentTask.TaskStatus, currentTask.Progress)));
        }

        public void LogCurrentTaskStarted(Task currentTask)
        {
            _logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.CoreEngine, new FixedValueRalsatraMessage(string.Format(CultureInfo.InvariantCulture, "Task {0} ({1}) started at {2}", currentTask.TaskName, currentTask.TaskId, currentTask.StartTime)));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The log category of the same name, the core engine category for the engine's own parts;
        /// the hardware communication goes to the category the hardware log takes (HardwareError).
        /// </summary>
        private static RalsatraLogCategory ToLogCategory(CoreEngineLogCategory logCategory)
        {
            if (logCategory == CoreEngineLogCategory.Hardware)
            {
                return RalsatraLogCategory.HardwareError;
            }

            RalsatraLogCategory category;
            return Enum.TryParse(logCategory.ToString(), out category) ? category : RalsatraLogCategory.CoreEngine;
        }

        private void LogStatusMessage(StatusMessage statusMessage, CoreEngineLogCategory coreEngineLogCategory)
        {
            RalsatraMessage message = statusMessage.RalsatraMessage;
            if (message != null)
            {
                RalsatraLogLevel level = statusMessage.IsUserInterventionMessage || statusMessage.IsWarningMessage ? RalsatraLogLevel.Warning : RalsatraLogLevel.Information;
                _logger.Log(level, ToLogCategory(coreEngineLogCategory), message);
            }
        }

        /// <summary>
        /// The clients subscribed to the message class; to any class when it is null.
        /// </summary>
        private List<IMonitoringCallback> GetSubscribers(MessageClass? messageClass)
        {
            lock (_syncRoot)
            {
                if (messageClass == null)
                {
                    return _subscribers.Values.SelectMany(c => c).GroupBy(c => c.Key).Select(g => g.First().Value).ToList();
                }

                Dictionary<object, IMonitoringCallback> callbacks;
                return _subscribers.TryGetValue(messageClass.Value, out callbacks) ? callbacks.Values.ToList() : new List<IMonitoringCallback>();
            }
        }

        /// <summary>
        /// Calls a client; a client whose channel failed is logged and dropped from every
        /// subscription.
        /// </summary>
        private bool Send(IMonitoringCallback callback, Action<IMonitoringCallback> call)
        {
            try
            {
                call(callback);
                return true;
            }
            catch (CommunicationException ex)
            {
                DropSubscriber(callback, ex);
            }
            catch (TimeoutException ex)
            {
                DropSubscriber(callback, ex);
            }
            catch (ObjectDisposedException ex)
            {
                DropSubscriber(callback, ex);
            }
            catch (IOException ex)
            {
                // Mono's TCP channel gives the socket's own failure when the client has just gone.
                DropSubscriber(callback, ex);
            }

            return false;
        }

        private void DropSubscriber(IMonitoringCallback callback, Exception ex)
        {
            _logger.Log(RalsatraLogCategory.Service, ex, true);
            lock (_syncRoot)
            {
                // Found by the callback it holds: a channel that went away no longer has the
                // session it was subscribed under (Mono gives it another).
                List<object> clients = _subscribers.Values.SelectMany(c => c).Where(c => c.Value == callback).Select(c => c.Key).ToList();
                foreach (Dictionary<object, IMonitoringCallback> callbacks in _subscribers.Values)
                {
                    clients.ForEach(client => callbacks.Remove(client));
                }
            }
        }

        /// <summary>
        /// The client of a callback: the session of its channel, the callback itself where it has
        /// no session.
        /// </summary>
        private static object SubscriberKey(IMonitoringCallback callback)
        {
            var channel = callback as IContextChannel;
            return channel != null && channel.SessionId != null ? (object)channel.SessionId : callback;
        }

        #endregion
    }
}
