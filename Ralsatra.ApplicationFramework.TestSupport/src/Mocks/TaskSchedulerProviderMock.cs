/*
 * Hands back TaskScheduler.Current, which is the running task's scheduler or else the default one.
 */
using System.Threading.Tasks;
using Ralsatra.ApplicationFramework.Foundation.Utility;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	public class TaskSchedulerProviderMock : ITaskSchedulerProvider
	{
		public TaskScheduler GetFromCurrentSynchronizationContext()
		{
			return TaskScheduler.Current;
		}
	}
}
