/*
 * Declares a disposable worker that can be started with or without data, stopped and joined.
 */
using System;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices
{
    public interface IWorkerThread: IDisposable
    {
        void DoWork(object data);
        void Start();
        void Join();
        void Start(object data);
        void Stop();
    }
}
