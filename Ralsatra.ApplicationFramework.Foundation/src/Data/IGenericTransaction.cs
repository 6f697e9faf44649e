/*
 * Disposable transaction that callers end with either Commit or Rollback.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Data
{
    using System;

    public interface IGenericTransaction : IDisposable
    {
        void Commit();

        void Rollback();
    }
}
