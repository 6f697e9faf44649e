/*
 * Runs service work on worker threads keyed by ServiceHandle. A derived class builds each worker
 * in CreateWorkerThread. StartThread registers the worker under its handle and starts it, and
 * StopThread finds it by handle and asks it to stop. The handle table is shared state, and Dispose
 * disposes every registered worker.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Ralsatra.ApplicationFramework.Foundation.Composite.Resources;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
    public abstract class AsyncServiceBase : ServiceBase, IDisposable
    {
        /// <summary>
        /// Lookups use ServiceHandle equality, which compares Ids. StartThread adds entries;
        /// neither StopThread nor Dispose removes them.
        /// </summary>
        private readonly HybridDictionary workerThreads = new HybridDictionary();

        private readonly IDispatcher dispatcher;

        private bool isDisposed;

        protected AsyncServiceBase(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IDispatcher dispatcher)
            : base(eventAggregator, logger)
        {
            this.dispatcher = dispatcher;
        }

        protected IDispatcher Dispatcher
        {
            get
            {
                return this.dispatcher;
            }
        }

        protected abstract bool IsBusy { get; }

        /// <summary>
        /// threadData goes unchanged to the worker's Start. An ArgumentException is thrown for a
        /// handle already in the table, including one whose thread was stopped, since stopping
        /// keeps the entry.
        /// </summary>
        protected void StartThread(ServiceHandle handle, object threadData)
        {
            // The worker is created before the lock is taken, so a duplicate handle leaves it
            // discarded and never started.
            IWorkerThread thread = this.CreateWorkerThread(handle);

            lock (this.workerThreads.SyncRoot)
            {
                if (this.workerThreads.Contains(handle))
                {
                    string exceptionMessage =
                        StringFormatter.Format(CultureInfo.InvariantCulture,
                                               TechnicalMessages.AsyncServiceBase_HandleAlreadyInUseArgumentException,
                                               handle.ToString());
                    throw new ArgumentException(exceptionMessage, "handle");
                }

                this.workerThreads[handle] = thread;
            }

            // Start runs after the lock is released, once the handle is already registered.
            thread.Start(threadData);

            var logMessage = new RalsatraMessage(Foundation.Composite
                                                         .Resources.LogMessages.MessageKeys
                                                         .AsyncServiceBase_StartThread_Started_LogMsg, handle.Id);
            this.Logger.Log(RalsatraLogLevel.Info, RalsatraLogCategory.Usage, logMessage);
        }

        protected abstract IWorkerThread CreateWorkerThread(ServiceHandle handle);

        /// <summary>
        /// Returns false for an unregistered handle. Otherwise it calls Stop, which only triggers
        /// stopping, and returns true.
        /// </summary>
        protected bool StopThread(ServiceHandle handle)
        {
            bool success = false;

            if (this.workerThreads.Contains(handle))
            {
                var thread = (IWorkerThread)this.workerThreads[handle];
                thread.Stop();

                var logMessage = new RalsatraMessage
                    (Foundation.Composite.Resources.LogMessages.MessageKeys
                                .AsyncServiceBase_StopThread_Triggered_LogMsg, handle);
                this.Logger.Log(RalsatraLogLevel.Info, RalsatraLogCategory.Usage, logMessage);

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Returns Validate's results unchanged. Each result message is logged only when at least
        /// one result exists and Info/Usage logging is enabled.
        /// </summary>
        protected ValidationResults ValidateObject(ValidationBase objectToBeChecked)
        {
            ValidationResults result = objectToBeChecked.Validate();

            if ((result.Count > 0) && (Logger.IsLogEnabled(RalsatraLogLevel.Info, RalsatraLogCategory.Usage)))
            {
                foreach (ValidationResult validationResult in result)
                {
                    Logger.Log(RalsatraLogLevel.Info, RalsatraLogCategory.Usage, validationResult.LazyResolvedMessage);
                }
            }

            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Passing false skips disposing the workers, which are managed objects.
        /// </summary>
        ~AsyncServiceBase()
        {
            // Finalizer calls Dispose(false)
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the call from Dispose (true) disposes workers, and each must implement IDisposable
        /// for the cast to succeed. isDisposed makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    foreach (var thread in this.workerThreads.Values)
                    {
                        ((IDisposable)thread).Dispose();
                    }
                }

                this.isDisposed = true;
            }
        }

        #endregion
    }
}
