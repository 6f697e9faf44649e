namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
	/// <summary>
	/// This class encapsulates the data returned by an async service when it publishes a progress event.
	/// </summary>
	public class AsyncServiceProgressArgs
	{
		private readonly int progressPercentage;
		private readonly ServiceHandle handle;

		public AsyncServiceProgressArgs(int progressPercentage, ServiceHandle handle)
		{
			// The percentage is stored as given; no 0 to 100 range is enforced.
			this.handle = handle;
			this.progressPercentage = progressPercentage;
		}

		/// <summary>
		/// Gets the progress percentage of the service on its current operation.
		/// </summary>
		public int ProgressPercentage
		{
			get { return progressPercentage; }
		}

		/// <summary>
		/// Get the async service handle that this progress event is associated with.
		/// </summary>
		public ServiceHandle Handle
		{
			get { return handle; }
		}
	}
}
