/*
 * Starts the function as a task on the current scheduler and queues the callback on the given
 * scheduler once the task finishes.
 */
using System;
using System.Threading.Tasks;
using Ralsatra.ApplicationFramework.Foundation.Utility;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility
{
    public class ViewModelAsyncOperationExecutor : ILongRunningOperationExecutor
    {
        public Task<T> Execute<T>(Func<T> func, Action<Task<T>> callback, TaskScheduler synchronizationScheduler)
        {
            var task = new Task<T>(func);
            // With no options, the continuation runs whether the function succeeds, faults or is
            // canceled, so the callback must check the task.
            task.ContinueWith(callback, synchronizationScheduler);
            task.Start();
            return task;
        }
    }
}
