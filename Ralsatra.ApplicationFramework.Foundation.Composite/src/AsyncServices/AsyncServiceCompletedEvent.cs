using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
	/// <summary>
	/// This event is published whenever an asynchronous service completes the requested work.  
	/// </summary>
	/// <remarks>This class is intended to be subclassed on a service by service basis and should not be used directly.</remarks>
	/// <typeparam name="T">The type of <seealso cref="AsyncServiceCompletedArgs"/> returned by this service.</typeparam>
	public class AsyncServiceCompletedEvent<T> : EventAggregatorEventBase<T> where T: AsyncServiceCompletedArgs
	{
	}
}
