/*
 * Disposable unit of work from which callers start transactions.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    public interface IUnitOfWork : IDisposable
    {
        IGenericTransaction StartTransaction();
    }
}
