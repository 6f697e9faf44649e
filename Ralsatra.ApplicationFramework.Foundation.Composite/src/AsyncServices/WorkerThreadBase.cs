using System;
using System.Threading;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
	/// <summary>
	/// This abstract base class encapsulates a C# WorkerThread and 
	/// is used by the ActivityController class to perform potentially long-running processing on n behalf of an activity.
	/// </summary>
	/// <remarks>
	/// <para>Not thread-safe. This class was carefully designed to avoid any need for thread-safety. Please maintain this.</para>
	/// <para>Using custom set subclass event handlers to report completions and other events as appropriate to communicate to interested
	/// parties in the activity domain.</para></remarks>
	/// <typeparam name="TCompletedEvent">The type of <see cref="AsyncServiceCompletedEvent{T}"/> published by this worker thread.</typeparam>
	/// <typeparam name="TCompletedEventArgs">The event arguments to pass when publishing the generate work completed event.</typeparam>
	/// <typeparam name="TProgressEvent">The type of <see cref="AsyncServiceProgressEvent{T}"/> published by this worker thread.</typeparam>
	/// <typeparam name="TProgressEventArgs">The event arguments to pass when publishing generate work progress events.</typeparam>
	public abstract class WorkerThreadBase<TCompletedEvent, TCompletedEventArgs, TProgressEvent, TProgressEventArgs> : IWorkerThread, IDisposable
		where TCompletedEvent : AsyncServiceCompletedEvent<TCompletedEventArgs>
		where TCompletedEventArgs : AsyncServiceCompletedArgs
		where TProgressEvent : AsyncServiceProgressEvent<TProgressEventArgs>
		where TProgressEventArgs : AsyncServiceProgressArgs
	{
		private readonly Thread thread;
		private readonly string name;
		private readonly ServiceHandle handle;
		/// <summary>
		/// The semaphore with a count of 1 acts as a lock around the stop flag. A semaphore, unlike
		/// Monitor, is not tied to the thread that took it.
		/// </summary>
		private readonly Semaphore semaphore;
		private readonly IEventAggregator eventAggregator;
		private bool stop;
		private bool isDiposed;
		private readonly IDispatcher dispatcher;
		private readonly IRalsatraLoggerFacade logger;

		protected WorkerThreadBase(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher): this(name, handle, eventAggregator, dispatcher, null)
		{
		}
		
		protected WorkerThreadBase(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher, IRalsatraLoggerFacade logger)
		{
			this.name = name;
			this.handle = handle;
			this.eventAggregator = eventAggregator;
			this.dispatcher = dispatcher;
			this.logger = logger;
			semaphore = new Semaphore(1, 1);
			// The lowest priority keeps the worker from competing with the UI thread. The thread
			// is created here but only runs once Start is called.
			thread = new Thread(DoWorkInternal) {Name = this.name, Priority = ThreadPriority.Lowest};
		}

		protected WorkerThreadBase(string name, ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher, IRalsatraLoggerFacade logger, ApartmentState state)
		{
			this.name = name;
			this.handle = handle;
			this.eventAggregator = eventAggregator;
			this.dispatcher = dispatcher;
			this.logger = logger;
			semaphore = new Semaphore(1, 1);
			thread = new Thread(DoWorkInternal) {Name = this.name, Priority = ThreadPriority.Lowest};
			// The apartment state must be set before Start. Setting it afterwards throws.
			thread.SetApartmentState(state);
		}
		
		protected IEventAggregator EventAggregator
		{
			get {return eventAggregator;}
		}
		
		protected ServiceHandle Handle
		{
			get {return handle;}
		}
	
		#region IDisposable pattern implemented per Dispose pattern
		/// <summary>
		/// Dispose method in accordance with MSDN DisposePattern documented at:
		/// http://msdn2.microsoft.com/en-us/library/b1yfkh5e(en-US,VS.80).aspx
		/// </summary>
		public void Dispose()
		{
			// Call the internal method, flagging it
			// as originating from the Dispose method
			Dispose(true);
			// Unregister this finalizer to improve cleanup overhead
			GC.SuppressFinalize(this);
		}
		
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (!isDiposed)
			{
				if (disposing)
				{
					// Cleanup managed and unmanaged resources
					if (semaphore != null)
					{
						// Only the semaphore is closed. The thread is neither stopped nor joined,
						// so Stop or ShouldStop called after Dispose will fail on the closed
						// handle.
						semaphore.Close();
					}
				}
				
				// Indicate that dispose has been run so it
				// will not be executed twice
				isDiposed = true;
			}
		}
		
		/// <summary>
		/// The finalizer passes false, so the semaphore is left to its own finalization.
		/// </summary>
		~WorkerThreadBase()
		{
			// Call the internal method flagging it
			// as not having been called by the 
			// Dispose method
			Dispose(false);
		}
		#endregion
		
		/// <summary>
		/// Log a message if the logger is supplied by the derived worker.
		/// Log messages are dispatched through the UI thread if a dispatcher is supplied.
		/// </summary>
		protected void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
		{
			// A null logger makes Log a no-op. With a logger, a dispatcher is required, because it
			// is used without a null check.
			if (logger != null)
			{
				LogEvent logDelegate = DoLog;
				// BeginInvoke runs the write on the dispatcher's thread, so the logger is only
				// ever called from there and not from the worker.
				dispatcher.BeginInvoke(logDelegate, level, category, messageWrapper);
			}
		}

		private delegate void LogEvent(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper);

		private void DoLog(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper)
		{
			logger.Log(level, category, messageWrapper);
		}

		/// <summary>
		/// Entry point of the worker thread. Runs <see cref="DoWork"/> and, if it throws,
		/// publishes the completion event built by <see cref="CreateExceptionArguments"/>.
		/// </summary>
		/// <param name="data">The data argument specified during thread creation.</param>
		private void DoWorkInternal(object data)
		{
			try
			{
				// Any exception, including the one CheckStop throws on cancellation, ends the work
				// with a completion event. A normal return publishes nothing, so DoWork must send
				// its own completion.
				DoWork(data);
			}
			catch(Exception ex)
			{
				// catch the exception
				// create a work-completed event arument object
				// and return it to the completion handler
				SendCompletedEvent(CreateExceptionArguments(ex));
			}
		}
		
		/// <summary>
		/// This method is the actual work that a derived class must implement.
		/// 
		/// This is invoked when the worker thread is started, i.e. when the thread's work function
		/// is called with the data argument set when the thread is created.
		/// 
		/// It is expected that this method submits nice friendly progress updates to the UI.
		/// </summary>
		/// <param name="data">The data argument specified during thread creation.</param>
		public abstract void DoWork(object data);
		
		/// <summary>
		/// This method is called if and only if the DoWork method throws an exception.  Implement this method
		/// to capture the exception, wrap it in the required <see cref="TCompletedEventArgs"/> type and return it.
		/// </summary>
		/// <param name="ex">The exception thrown by the DoWork method.</param>
		/// <returns>An instance of <see cref="TCompletedEventArgs"/> with whatever data was logical to capture.</returns>
		protected abstract TCompletedEventArgs CreateExceptionArguments(Exception ex);

		/// <summary>
		/// This method exists to provide derived classes the ability to publish completion arguments to the completion EventHandler
		/// if the completed event delegate is not null.  It is safe to call this method at any time, so long as it is called
		/// completely from the DoWorkInvoke.  
		/// </summary>
		/// <remarks>This is used to send asynchronous completion notifications from a worker thread.</remarks>
		/// <param name="args"></param>
		protected void SendCompletedEvent(TCompletedEventArgs args)
		{
			TCompletedEvent completedEvent = EventAggregator.GetEvent<TCompletedEvent>();
			completedEvent.Publish(args);
		}

		/// <summary>
		/// This method exists to provide derived classes the ability to publish event arguments to the progress EventHandler
		/// if the progress event delegate is not null.  It is safe to call this method at any time, so long as it is called
		/// completely from the DoWorkInvoke.  
		/// </summary>
		/// <remarks>This is used to send asynchronous progress notifications from a worker thread.</remarks>
		/// <param name="args"></param>
		protected void SendProgressEvent(TProgressEventArgs args)
		{
			TProgressEvent progressEvent = EventAggregator.GetEvent<TProgressEvent>();
			progressEvent.Publish(args);
		}
		
		/// <summary>
		/// Starts the worker thread from this thread such that currently executing work continues
		/// and the worker thread starts immediately.
		/// </summary>
		public virtual void Start()
		{
			// A Thread can be started only once, so a second Start or Start(data) call throws.
			thread.Start(null);
		}

		/// <summary>
		/// Waits on other threads to stop before returning to this thread.
		/// </summary>
		public virtual void Join()
		{
			// This blocks until DoWork finishes. Called from the UI thread while the worker waits
			// on the dispatcher, it can hold up queued log and event callbacks.
			thread.Join();
		}
		
		/// <summary>
		/// Starts the worker thread passing in the parameter as user data for the thread.
		/// </summary>
		/// <param name="data">Any valid object reference.</param>
		public virtual void Start(object data)
		{
			thread.Start(data);
		}

		/// <summary>
		/// Stops the worker thread in a thread-safe way by setting a flag.
		/// </summary>
		/// <remarks>It is expected that derived classes will periodically check this flag in thier internal do work event and terminate as appropriate.</remarks>
		public virtual void Stop()
		{
			// Stop only sets the flag. Work ends only when DoWork next checks ShouldStop or
			// CheckStop.
			semaphore.WaitOne();
			try
			{
				stop = true;
			}
			finally
			{
				semaphore.Release();
			}
		}

		/// <summary>
		/// Can be called by derived worker threads to see if the user is trying to cancel work.
		/// </summary>
		/// <returns>True if the work thread should stop what it is doing, false otherwise.</returns>
		protected bool ShouldStop()
		{
			semaphore.WaitOne();
			try
			{
				return stop;
			}
			finally
			{
				semaphore.Release();
			}
		}

		/// <summary>
		/// If the ShouldStop method returns true then an InvalidOperationException is thrown, allowing the
		/// worker thread base class to catch the exception and issue a completion event with a cancelled status.
		/// </summary>
		protected void CheckStop()
		{
			if (ShouldStop())
			{
				// This exception carries no message. CreateExceptionArguments has to tell it apart
				// from a real failure, typically by checking ShouldStop.
				throw new InvalidOperationException();
			}
		}

	}
}
