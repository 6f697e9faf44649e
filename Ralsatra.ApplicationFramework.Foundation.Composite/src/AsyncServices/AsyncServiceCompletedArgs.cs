using System;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Properties=Ralsatra.ApplicationFramework.Foundation.Composite.Resources.TechnicalMessages;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
	/// <summary>
	/// This class encapsulates the data returned by an asynchronous service when it completes.
	/// </summary>
	public class AsyncServiceCompletedArgs
	{
		private readonly RalsatraException error;
		private readonly bool canceled;
		private readonly ServiceHandle handle;

		/// <summary>
		/// Error and canceled are independent, so both may be set. RaiseExceptionIfNecessary checks
		/// the error first.
		/// </summary>
		public AsyncServiceCompletedArgs(RalsatraException error, bool canceled, ServiceHandle handle)
		{
			this.error = error;
			this.canceled = canceled;
			this.handle = handle;
		}

		/// <summary>
		/// Gets a value indicating whether asynchronous service was cancelled.
		/// </summary>
		/// <value><c>true</c> if asynchronous service was cancelled; otherwise, <c>false</c>.</value>
		public bool Canceled
		{
			get { return canceled; }
		}

		/// <summary>
		/// Gets any error that occurred during asynchronous service invocation.
		/// </summary>
		/// <value>The Exception for the error if an error occurred.</value>
		public RalsatraException Error
		{
			get { return error; }
		}

		/// <summary>
		/// Get the async service handle that this completion event is associated with.
		/// </summary>
		public ServiceHandle Handle
		{
			get {return handle;}
		}

		/// <summary>
		/// If the <see cref="Error"/> property is not null, re-raises the exception
		/// wrapped in a <see cref="InvalidOperationException"/>. If the <see cref="Canceled"/>
		/// property is true, it raises a <see cref="InvalidOperationException"/> informing
		/// client code that the async service operation was cancelled.
		/// </summary>
		/// <remarks>This method should be called at the beginning of the EventHandler
		/// implementation for the ...Async service completed event in order to properly handle any
		/// errors or cancellations.</remarks>
		protected void RaiseExceptionIfNecessary()
		{
			// The error is checked before cancellation, so when both are set the wrapped error
			// wins and the cancel message is never raised.
			if (Error != null)
			{
				// The original RalsatraException is kept as the inner exception, so its stack and
				// type survive the rewrap.
				throw new InvalidOperationException(Properties.AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException, Error);
			}
			
			if (Canceled)
			{
				// A cancellation carries no inner exception, because only Error holds one.
				throw new InvalidOperationException(Properties.AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException);
			}
		}
	}
}
