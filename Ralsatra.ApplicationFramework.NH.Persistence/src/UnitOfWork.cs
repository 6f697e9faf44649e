/*
 * Wraps an NHibernate session as a unit of work that can start one transaction at a time and, when
 * disposed, hands itself back to the factory that created it. The session is reachable internally
 * through Session and by the framework through ISessionOwner. Dispose must be called explicitly,
 * because the finalizer only marks the object disposed and releases nothing.
 */
using System;
using NHibernate;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.NH.Persistence.Resources;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
    public class UnitOfWork : IUnitOfWork, ISessionOwner
    {
        private readonly UnitOfWorkFactory unitOfWorkFactory;
        /// <summary>
        /// Holds only the most recently started transaction, and Dispose disposes that one.
        /// </summary>
        private GenericTransaction transaction;
        private bool disposed;

        public UnitOfWork(UnitOfWorkFactory unitOfWorkFactory, ISession session)
        {
            if (unitOfWorkFactory == null)
            {
                throw new ArgumentNullException("unitOfWorkFactory");
            }

            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            this.unitOfWorkFactory = unitOfWorkFactory;
            Session = session;
        }

        internal ISession Session { get; private set; }

        ISession ISessionOwner.ManagedSession
        {
            get
            {
                return Session;
            }
        }

        public IGenericTransaction StartTransaction()
        {
            try
            {
                // An already active transaction on the session makes a second start fail instead
                // of nesting.
                if (Session.Transaction.IsActive)
                {
                    throw new InvalidOperationException(TechnicalMessages.UnitOfWork_NestingNHibernateTransactionsNotSupportedException);
                }

                transaction = new GenericTransaction(Session.BeginTransaction());

                return transaction;
            }
            catch (HibernateException e)
            {
                // NHibernate failures while checking or beginning a transaction are rethrown as
                // PersistenceException, with the original exception kept as the inner exception.
                var persistenceError = new RalsatraMessage(Messages.MessageKeys.PersistenceError_Exception);
                var persistenceEx = new PersistenceException(persistenceError, e);
                throw persistenceEx;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    // The transaction is disposed before CloseUnitOfWork runs, so the factory
                    // receives a unit with no open transaction object.
                    if (transaction != null)
                    {
                        transaction.Dispose();
                        transaction = null;
                    }
                    unitOfWorkFactory.CloseUnitOfWork(this);
                    Session = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Passes false so the transaction, factory and session are not touched from the finalizer
        /// thread.
        /// </summary>
        ~UnitOfWork()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

    }
}
