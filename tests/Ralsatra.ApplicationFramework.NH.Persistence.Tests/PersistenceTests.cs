/*
 * Tests the NHibernate persistence layer against a fresh SQL Server CE file that each test
 * instance creates and deletes. The database helper builds the schema and the session factory from
 * the mappings in this assembly. The unit-of-work factory and the repository share that factory. A
 * unit of work opens the current session, and nested units share it until the outermost one
 * closes. The tests cover committing, reading back, rollback, version conflicts, the observable
 * collection type, and eager loading of an association.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using NHibernate;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.NH.Persistence.Utils;
using Xunit;

namespace Ralsatra.ApplicationFramework.NH.Persistence.Tests
{
    /// <summary>
    /// Its members are virtual, as NHibernate requires for lazy-loading proxies.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Lines starts as an empty observable list, so lines can be added before the first save.
        /// </summary>
        public Order() { Lines = new RalsatraObservableList<OrderLine>(); }
        public virtual int Id { get; set; }
        public virtual int Version { get; set; }
        public virtual string Name { get; set; }
        public virtual IRalsatraObservableList<OrderLine> Lines { get; set; }
    }

    public class OrderLine
    {
        public virtual int Id { get; set; }
        public virtual string Text { get; set; }
    }

    public class OrderRepository : RepositoryBase<Order, int>
    {
        public OrderRepository(ISessionFactory sessionFactory) : base(sessionFactory) { }
    }

    /// <summary>
    /// Every call does nothing and IsLogEnabled returns false, so the unit-of-work factory logs
    /// nowhere.
    /// </summary>
    internal class SilentLogger : IRalsatraLoggerFacade
    {
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper) { }
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogCategory category, Exception ex) { }
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) { return false; }
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) { }
        public void UnregisterLogSink(ILogSink sink) { }
    }

    public sealed class PersistenceTests : IDisposable
    {
        /// <summary>
        /// A Guid in the file name gives each test instance its own database.
        /// </summary>
        private readonly string dbFile = Path.Combine(Path.GetTempPath(), "nhp-" + Guid.NewGuid().ToString("N") + ".sdf");
        private readonly SqlServerCeDatabaseHelper helper;
        private readonly UnitOfWorkFactory factory;
        private readonly OrderRepository repository;

        public PersistenceTests()
        {
            helper = new SqlServerCeDatabaseHelper("Data Source=" + dbFile, typeof(Order).Assembly);
            // Recreating the database gives each test an empty schema.
            helper.ReCreateDb();
            factory = new UnitOfWorkFactory(new SilentLogger(), helper.SessionFactory);
            repository = new OrderRepository(helper.SessionFactory);
        }

        public void Dispose()
        {
            // The helper is disposed before the database file is deleted.
            helper.Dispose();
            File.Delete(dbFile);
        }

        /// <summary>
        /// Commits inside its own unit of work and transaction. It returns the Id that the save
        /// assigned.
        /// </summary>
        private int Save(Order order)
        {
            using (var unitOfWork = factory.Create())
            using (var transaction = unitOfWork.StartTransaction())
            {
                repository.SaveOrUpdate(order);
                transaction.Commit();
                return order.Id;
            }
        }

        [Fact]
        public void DatabaseHelperCreatesTheDatabaseFile()
        {
            Assert.True(File.Exists(dbFile));
        }

        [Fact]
        public void UnitOfWorkCommitsWhatTheRepositorySavedAndANewOneReadsItBack()
        {
            int id = Save(new Order { Name = "first" });

            // Reads need a unit of work but no transaction.
            using (factory.Create())
            {
                Assert.Equal("first", repository.GetById(id).Name);
                Assert.Single(repository.GetAllAsLinq().Where(o => o.Name == "first"));
            }
        }

        [Fact]
        public void NestedUnitsOfWorkShareOneSessionUntilTheOutermostCloses()
        {
            int id = Save(new Order { Name = "nested" });
            using (factory.Create())
            {
                Order outer = repository.GetById(id);
                using (factory.Create())
                {
                    // The inner unit shares the outer session, so its identity map returns the
                    // same instance; this is still true after the inner unit closes.
                    Assert.Same(outer, repository.GetById(id));
                }
                Assert.Same(outer, repository.GetById(id));
            }
        }

        [Fact]
        public void AUnitOfWorkWhoseSessionWasClosedLetsTheNextOneStart()
        {
            using (factory.Create())
            {
                // Closes the shared session while the unit of work is still open. The next unit of
                // work must still be able to open a session and save.
                helper.SessionFactory.GetCurrentSession().Close();
            }

            Assert.NotEqual(0, Save(new Order { Name = "after a closed session" }));
        }

        [Fact]
        public void RollbackDiscardsTheSavedEntity()
        {
            using (var unitOfWork = factory.Create())
            using (var transaction = unitOfWork.StartTransaction())
            {
                repository.SaveOrUpdate(new Order { Name = "rolled back" });
                // The rollback happens before the unit of work closes, so the later query finds
                // nothing.
                transaction.Rollback();
            }

            using (factory.Create())
            {
                Assert.Empty(repository.GetAll().Where(o => o.Name == "rolled back"));
            }
        }

        [Fact]
        public void StaleUpdateIsMappedToOptimisticLockException()
        {
            int id = Save(new Order { Name = "versioned" });
            Order stale;
            using (factory.Create())
            {
                stale = repository.GetById(id);
            }
            // A second copy is loaded, changed and saved, which moves the row past the version the
            // stale copy holds.
            Save(Load(id, o => o.Name = "changed first"));

            stale.Name = "changed late";
            using (var unitOfWork = factory.Create())
            using (var transaction = unitOfWork.StartTransaction())
            {
                repository.Update(stale);
                // The conflict surfaces at commit as OptimisticLockException.
                Assert.Throws<OptimisticLockException>(() => transaction.Commit());
            }
        }

        /// <summary>
        /// Returns the entity after its unit of work has closed, so the caller gets a detached
        /// object to save again.
        /// </summary>
        private Order Load(int id, Action<Order> change)
        {
            using (factory.Create())
            {
                Order order = repository.GetById(id);
                change(order);
                return order;
            }
        }

        [Fact]
        public void ObservableListComesBackObservableAndRaisesItsChangeEvents()
        {
            var order = new Order { Name = "with lines" };
            order.Lines.Add(new OrderLine { Text = "one" });
            int id = Save(order);

            using (factory.Create())
            {
                Order loaded = repository.GetById(id);
                // A loaded collection comes back as the persistent observable list, not the list
                // the constructor created.
                Assert.IsType<RalsatraPersistentObservableList<OrderLine>>(loaded.Lines);
                Assert.Equal("one", loaded.Lines.Single().Text);
                var changes = new List<NotifyCollectionChangedAction>();
                ((INotifyCollectionChanged)loaded.Lines).CollectionChanged += (s, e) => changes.Add(e.Action);

                // Adding a range raises a single Add event.
                loaded.Lines.AddRange(new[] { new OrderLine { Text = "two" } });

                Assert.Equal(NotifyCollectionChangedAction.Add, Assert.Single(changes));
            }
        }

        [Fact]
        public void PreloadPathLoadsTheAssociationEagerly()
        {
            var order = new Order { Name = "preloaded" };
            order.Lines.Add(new OrderLine { Text = "a" });
            order.Lines.Add(new OrderLine { Text = "b" });
            Save(order);

            Order loaded;
            using (factory.Create())
            {
                ISession session = helper.SessionFactory.GetCurrentSession();
                // AddPath("Lines") fetches the lines together with the order in the same query.
                loaded = new JoinCriteriaHelper<Order>().AddPath("Lines")
                    .CreateExecutableCriteria(session).List<Order>().Single(o => o.Name == "preloaded");
            }

            // The collection is checked after the unit of work closed, so it must already have
            // been loaded.
            Assert.True(NHibernateUtil.IsInitialized(loaded.Lines));
            Assert.Equal(2, loaded.Lines.Count);
        }
    }
}
