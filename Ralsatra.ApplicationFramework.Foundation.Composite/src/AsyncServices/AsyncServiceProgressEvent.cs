using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
	/// <summary>
	/// This event is published whenever an async service reports progress in completing its work.  
	/// </summary>
	/// <remarks>This class is just a convenient wrapper to make sub-classing consistent with the complete event and not logged by default.</remarks>
	/// <typeparam name="T">The type of <seealso cref="AsyncServiceProgressArgs"/> returned by this service.</typeparam>
	public class AsyncServiceProgressEvent<T> : EventAggregatorEventBase<T> where T: AsyncServiceProgressArgs
	{
		/// <summary>
		/// Progress events can fire many times per operation, so publication logging is turned off
		/// for them. Subscription logging still uses the inherited level.
		/// </summary>
		protected override RalsatraLogLevel LogLevelForPublication
		{
			get
			{
				return RalsatraLogLevel.None;
			}
		}
	}
}
