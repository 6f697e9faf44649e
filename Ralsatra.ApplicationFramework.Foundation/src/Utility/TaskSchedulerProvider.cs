/*
 * Gives callers, through ITaskSchedulerProvider, a scheduler tied to the current synchronization
 * context; it throws if the thread has none.
 */
using System.Threading.Tasks;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    public class TaskSchedulerProvider : ITaskSchedulerProvider
    {
        public TaskScheduler GetFromCurrentSynchronizationContext()
        {
            return TaskScheduler.FromCurrentSynchronizationContext();
        }
    }
}
