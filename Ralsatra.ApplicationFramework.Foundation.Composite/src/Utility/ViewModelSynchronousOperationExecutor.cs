/*
 * Runs the function on the calling thread, so the returned task has already finished when Execute
 * returns.
 */
using System;
using System.Threading.Tasks;
using Ralsatra.ApplicationFramework.Foundation.Utility;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Utility
{
    public class ViewModelSynchronousOperationExecutor : ILongRunningOperationExecutor
    {
        public Task<T> Execute<T>(Func<T> func, Action<Task<T>> callback, TaskScheduler synchronizationScheduler)
        {
            var task = new Task<T>(func);
            // The scheduler argument goes unused here; ExecuteSynchronously runs the callback
            // inline on the thread that completes the task.
            task.ContinueWith(callback, TaskContinuationOptions.ExecuteSynchronously);
            task.RunSynchronously();
            return task;
        }
    }
}
