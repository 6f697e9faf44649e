using System;
using System.Data.SqlClient;
using NHibernate;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using static Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
    /// <summary>
    /// Wraps the ITransaction from NHibernate to provide necessary methods while keeping the NH-Core well hidden. 
    /// </summary>
    public class GenericTransaction : IGenericTransaction
    {
        private ITransaction nhibernateTransaction;
        private bool disposed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transaction">The nh transaction which should be wrapped.</param>
        public GenericTransaction(ITransaction transaction)
        {
            if (transaction == null)
            {
                throw new ArgumentNullException("transaction");
            }

            this.nhibernateTransaction = transaction;
        }

        /// <summary>
        /// Commits the transaction. A stale object state is reported as an OptimisticLockException,
        /// severe sql errors (e.g. problems opening the database connection) as a PersistenceException.
        /// </summary>
        public void Commit()
        {
            // The more specific StaleObjectStateException is handled first; every other failure
            // falls through to the general handler below.
            try
            {
                this.nhibernateTransaction.Commit();
            }
            catch (StaleObjectStateException soe)
            {
                // The NHibernate exception is kept as the inner exception, so callers see only the
                // framework type but lose no detail.
                OptimisticLockException newPersEx = new OptimisticLockException(new RalsatraMessage(MessageKeys.OptimisticLockError_Exception), soe);
                throw newPersEx;
            }
            catch (Exception exception)
            {
                // An exception that already is or wraps a PersistenceException is rethrown as is,
                // so it is never wrapped twice.
                if (!exception.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    // Only a top-level SqlException is examined; one nested inside another
                    // exception is rethrown unchanged.
                    SqlException sqlEx = exception as SqlException; 
                    if (sqlEx != null)
                    {
                        // Two listed error numbers, or a severity class of 20 or higher, become a
                        // PersistenceException; lower-severity SQL errors propagate untouched.
                        if (sqlEx.Number == 4060 || sqlEx.Number == 17142 ||
                            Convert.ToInt32(sqlEx.Class) >= 20)
                        {
                            PersistenceException ex = new PersistenceException(new RalsatraMessage(MessageKeys.PersistenceError_Exception), sqlEx);
                            throw ex;
                        }
                    }
                }

                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Rolls back any changes in the transaction
        /// </summary>
        public void Rollback()
        {
            try
            {
                this.nhibernateTransaction.Rollback();
            }
            catch (Exception exception)
            {
                // Same translation as in Commit; keep the two conditions in step.
                if (!exception.IsOrContainsExceptionOfType<PersistenceException>())
                {
                    SqlException sqlEx = exception as SqlException;
                    if (sqlEx != null)
                    {
                        if (sqlEx.Number == 4060 || sqlEx.Number == 17142 ||
                            Convert.ToInt32(sqlEx.Class) >= 20)
                        {
                            PersistenceException ex = new PersistenceException(new RalsatraMessage(MessageKeys.PersistenceError_Exception), sqlEx);
                            throw ex;
                        }
                    }
                }

                throw;
            }

        }

        #region Implementation of IDisposable

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers. 
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit dispose the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern. 
        /// </summary>
        /// <param name="disposing">
        /// True, if managed and unmanaged ressources should be disposed.
        /// False, if only the unmanaged ressources should be disposed. 
        /// </param> 
        private void Dispose(bool disposing)
        {
            // Repeated calls are no-ops.
            if (this.disposed)
            {
                return;
            }

            // From the finalizer the wrapped transaction is left alone, since it may already have
            // been finalized itself.
            if (disposing)
            {
                // Dispose managed ressources.
                if (this.nhibernateTransaction != null)
                {
                    this.nhibernateTransaction.Dispose();
                    // Cleared so nothing reaches the disposed transaction through this wrapper
                    // again.
                    this.nhibernateTransaction = null;
                }
            }

            this.disposed = true;
        }

        /// <summary>
        /// Destructor 
        /// </summary>
        ~GenericTransaction()
        {
            this.Dispose(false);
        }

        #endregion
    }
}
