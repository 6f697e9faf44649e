/*
 * Defines database helpers whose subclasses supply creation, deletion, schema building, script
 * execution and the session factory. The base class lazily builds and caches that factory and
 * disposes it. ReCreateDb runs delete, create and schema build in that fixed order.
 */
using System;
using System.IO;
using NHibernate;

namespace Ralsatra.ApplicationFramework.NH.Persistence.Utils
{
    public abstract class DatabaseHelperBase : IDatabaseHelper
    {
        private ISessionFactory sessionFactory;
        private bool disposed;

        public ISessionFactory SessionFactory
        {
            get
            {
                // The factory is built on first access and reused afterwards. Dispose sets the
                // field back to null, so a later access builds a new factory.
                return sessionFactory ?? (sessionFactory= CreateSessionFactory());
            }
        }

        public abstract void CreateDatabase();

        public abstract void DeleteDatabase();

        public abstract void BuildSchema();

        public abstract string ConnectionString { get; }

        public void ReCreateDb()
        {
            // Deleting first lets creation start without an existing database, and the schema is
            // built last, on the new database.
            DeleteDatabase();
            CreateDatabase();
            BuildSchema();
        }

        public abstract void ExecuteQueries(Stream queryStream);

        public abstract void ExecuteQueries(string queryFilePathName);

        protected abstract ISessionFactory CreateSessionFactory();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Reads the field rather than the property, so disposing never creates a
                    // factory that was not yet built.
                    if (sessionFactory != null) sessionFactory.Dispose();
                    sessionFactory = null;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Passes false, so the session factory is left alone and only the flag is set.
        /// </summary>
        ~DatabaseHelperBase()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
    }
}
