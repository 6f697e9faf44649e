/*
 * Wraps getting a TaskScheduler for the current synchronization context behind an interface, so
 * code that depends on it obtains the scheduler through this method.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    public interface ITaskSchedulerProvider
    {
        [SuppressMessage(
            "Microsoft.Design", 
            "CA1024", 
            Justification =
                "OL: This is a wrapper around a library call and is therefore implemented analog to the library's interface.")]
        TaskScheduler GetFromCurrentSynchronizationContext();
    }
}
