/*
 * Declares running a function as a Task of T. The call also takes a callback that receives a Task
 * of T and a scheduler supplied for synchronization.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    public interface ILongRunningOperationExecutor
    {
        [SuppressMessage(
            "Microsoft.Design", 
            "CA1006", 
            Justification = "OL: Nested generic is required here.")]
        Task<T> Execute<T>(Func<T> func, Action<Task<T>> callback, TaskScheduler synchronizationScheduler);
    }
}
