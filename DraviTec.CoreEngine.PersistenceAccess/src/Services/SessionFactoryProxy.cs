/*
 * Resolves data source names to NHibernate session factories while itself acting as the production
 * factory, to which every other member forwards unchanged. In GetFactory the production name
 * returns the wrapped factory, and any other name gets a factory that is built once with schema
 * update enabled and kept in a name-keyed cache. A non-null ambient session also gets one unit of
 * work per data source, created on first request and rebound to the current session context on
 * later ones. InitializeUnitOfWorkFactory must subscribe to session termination first, so those
 * units of work are disposed and dropped when their session ends. Separate locks guard the factory
 * cache and the session map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Iesi.Collections.Generic;
using NHibernate;
using NHibernate.Cache;
using NHibernate.Cfg;
using NHibernate.Connection;
using NHibernate.Context;
using NHibernate.Dialect;
using NHibernate.Dialect.Function;
using NHibernate.Engine;
using NHibernate.Engine.Query;
using NHibernate.Exceptions;
using NHibernate.Id;
using NHibernate.Metadata;
using NHibernate.Persister.Collection;
using NHibernate.Persister.Entity;
using NHibernate.Proxy;
using NHibernate.Stat;
using NHibernate.Transaction;
using NHibernate.Type;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Configuration = NHibernate.Cfg.Configuration;

namespace DraviTec.CoreEngine.PersistenceAccess.Services
{
/// <summary>
/// Stands in for the main database's session factory: every factory member forwards to
/// productionFactory, while GetFactory also hands out and caches factories for other data sources
/// and ties units of work to the caller's session.
/// </summary>
public class SessionFactoryProxy : ISessionFactoryProxy
                                   {
                                   /// <summary>
                                   /// The wrapped factory for the production database. GetFactory
                                   /// returns it as is for the production name, and every delegated
                                   /// member calls it, so closing or disposing it affects all of
                                   /// those paths at once.
                                   /// </summary>
                                   private readonly ISessionFactoryImplementor productionFactory;
                                   /// <summary>
                                   /// Cache of factories built for non-production data sources,
                                   /// keyed by the exact name passed to GetFactory. It uses the
                                   /// default case-sensitive string comparison, so "Reports" and
                                   /// "reports" each get their own factory and their own schema
                                   /// update run. Entries are never removed.
                                   /// </summary>
                                   private readonly Dictionary<string, ISessionFactory> sessionFactories;
                                   /// <summary>
                                   /// Decides which name is the production database and supplies
                                   /// the NHibernate configuration for every other data source.
                                   /// </summary>
                                   private readonly IPersistenceInitializationService initializationService;
                                   /// <summary>
                                   /// Passed to each UnitOfWorkFactory that GetFactory creates; no
                                   /// code in this class logs through it directly.
                                   /// </summary>
                                   private readonly IRalsatraLoggerFacade loggerFacade;
                                   /// <summary>
                                   /// Maps each caller session to its units of work, keyed by data
                                   /// source name. A session has at most one unit of work per data
                                   /// source, and its entry is removed when the session is reported
                                   /// terminated.
                                   /// </summary>
                                   private readonly Dictionary<ISession, Dictionary<string, IUnitOfWork>> sessionsToUnitsOfWork;
                                   /// <summary>
                                   /// sessionFactoryCacheSyncRoot guards the factory cache, and
                                   /// sessionToUnitsOfWorkCacheSyncRoot guards sessionsToUnitsOfWork
                                   /// and its per-session unit-of-work dictionaries, including the
                                   /// lookups in GetAttachedUnitOfWork and the termination handler.
                                   /// </summary>
                                   private readonly object unitOfWorksSyncRoot;
                                   private readonly object sessionFactoryCacheSyncRoot;
                                   /// <summary>
                                   /// Taken by GetFactory, GetAttachedUnitOfWork and the
                                   /// termination handler. It is never acquired while
                                   /// sessionFactoryCacheSyncRoot is held, so the two locks are
                                   /// never nested.
                                   /// </summary>
                                   private readonly object sessionToUnitsOfWorkCacheSyncRoot;

                                   #region ISessionFactoryImplementor Members

                                   /// <summary>
                                   /// Every property in this region reads from the production
                                   /// factory, so statistics, caches, dialect and settings describe
                                   /// that database only, never a factory built by GetFactory.
                                   /// </summary>
                                   public IStatistics Statistics
                                   {
                                   get
                                   {
                                   return productionFactory.Statistics;
                                   }
                                   }

                                   /// <summary>
                                   /// A factory cached for another data source can be open or
                                   /// closed regardless of this value.
                                   /// </summary>
                                   public bool IsClosed
                                   {
                                   get
                                   {
                                   return productionFactory.IsClosed;
                                   }
                                   }

                                   public ICollection<string> DefinedFilterNames
                                   {
                                   get
                                   {
                                   return productionFactory.DefinedFilterNames;
                                   }
                                   }

                                   public IQueryCache QueryCache
                                   {
                                   get { return productionFactory.QueryCache; }
                                   }

                                   public QueryPlanCache QueryPlanCache
                                   {
                                   get { return productionFactory.QueryPlanCache; }
                                   }

                                   public ISQLExceptionConverter SQLExceptionConverter
                                   {
                                   get { return productionFactory.SQLExceptionConverter; }
                                   }

                                   public SQLFunctionRegistry SQLFunctionRegistry
                                   {
                                   get { return productionFactory.SQLFunctionRegistry; }
                                   }

                                   /// <summary>
                                   /// These are the production configuration's settings; the
                                   /// hbm2ddl.auto override applied in BuildCallBasedFactory is
                                   /// made on other configurations and does not show up here.
                                   /// </summary>
                                   public Settings Settings
                                   {
                                   get { return productionFactory.Settings; }
                                   }

                                   public IStatisticsImplementor StatisticsImplementor
                                   {
                                   get { return productionFactory.StatisticsImplementor; }
                                   }

                                   public ITransactionFactory TransactionFactory
                                   {
                                   get { return productionFactory.TransactionFactory; }
                                   }

                                   public IInterceptor Interceptor
                                   {
                                   get { return productionFactory.Interceptor; }
                                   }

                                   public IConnectionProvider ConnectionProvider
                                   {
                                   get { return productionFactory.ConnectionProvider; }
                                   }

                                   /// <summary>
                                   /// This is the production factory's context; the HasBind check
                                   /// in GetFactory is made against the non-production factory it
                                   /// passes in, not against this one.
                                   /// </summary>
                                   public ICurrentSessionContext CurrentSessionContext
                                   {
                                   get { return productionFactory.CurrentSessionContext; }
                                   }

                                   /// <summary>
                                   /// Reflects the production database only; a factory built from
                                   /// another data source's configuration may use a different
                                   /// dialect.
                                   /// </summary>
                                   public Dialect Dialect
                                   {
                                   get { return productionFactory.Dialect; }
                                   }

                                   public IEntityNotFoundDelegate EntityNotFoundDelegate
                                   {
                                   get { return productionFactory.EntityNotFoundDelegate; }
                                   }

                                   public UpdateTimestampsCache UpdateTimestampsCache
                                   {
                                   get { return productionFactory.UpdateTimestampsCache; }
                                   }

                                   /// <summary>
                                   /// No argument is null-checked. A null productionFactory or
                                   /// initializationService only surfaces as a
                                   /// NullReferenceException on the first member that uses it. All
                                   /// collections and lock objects are created here, so GetFactory
                                   /// works at once, but units of work are only cleaned up after
                                   /// InitializeUnitOfWorkFactory.
                                   /// </summary>
                                   public SessionFactoryProxy(ISessionFactoryImplementor productionFactory, IPersistenceInitializationService initializationService
                                   , IRalsatraLoggerFacade loggerFacade)
                                   {
                                   sessionFactories = new Dictionary<string, ISessionFactory>();
                                   sessionsToUnitsOfWork = new Dictionary<ISession, Dictionary<string, IUnitOfWork>>();
                                   sessionFactoryCacheSyncRoot = new object();
                                   sessionToUnitsOfWorkCacheSyncRoot = new object();
                                   unitOfWorksSyncRoot = new object();
                                   this.productionFactory = productionFactory;
                                   this.initializationService = initializationService;
                                   this.loggerFacade = loggerFacade;
                                   }

                                   /// <summary>
                                   /// Must be called before sessions end, or terminated sessions
                                   /// never have their units of work disposed and stay in
                                   /// sessionsToUnitsOfWork for good.
                                   /// </summary>
                                   public void InitializeUnitOfWorkFactory(ISessionLifetimeObserver sessionLifetimeObserver)
                                   {
                                   // The observer's event keeps a reference to this proxy for as
                                   // long as the handler stays subscribed. Calling this twice adds
                                   // the handler twice; the second run then finds the session
                                   // already removed and disposes nothing more.
                                   sessionLifetimeObserver.SessionTerminated += SessionFactoryProxySessionTerminated;
                                   }

                                   /// <summary>
                                   /// Returns null when the session has no entry or has no unit of
                                   /// work for this data source. Unlike GetFactory, this never
                                   /// creates one.
                                   /// </summary>
                                   public IUnitOfWork GetAttachedUnitOfWork(string dataSourceName, ISession ambientSession)
                                   {
                                   // Both lookups happen under the same lock as the termination
                                   // handler, so a caller never sees a half-removed entry: either
                                   // the unit of work is still stored or the whole session entry
                                   // is gone. A null ambientSession makes ContainsKey throw
                                   // ArgumentNullException.
                                   lock (sessionToUnitsOfWorkCacheSyncRoot)
                                   {
                                   if (sessionsToUnitsOfWork.ContainsKey(ambientSession) && sessionsToUnitsOfWork[ambientSession].ContainsKey(dataSourceName))
                                   {
                                   // The stored unit of work stays in the map; the termination
                                   // handler disposes it when the session ends, whether or not the
                                   // caller still holds it.
                                   return sessionsToUnitsOfWork[ambientSession][dataSourceName];
                                   }
                                   // A name that IsProductionDatabaseName accepts always lands
                                   // here, because GetFactory returns before storing any unit of
                                   // work for it.
                                   return null;
                                   }
                                   }

                                   /// <summary>
                                   /// Same as passing no ambient session: the caller gets the
                                   /// factory only, and no unit of work is created or rebound.
                                   /// </summary>
                                   public ISessionFactory GetFactory(string dataSourceName)
                                   {
                                   return GetFactory(dataSourceName, null);
                                   }

                                   /// <summary>
                                   /// The production name short-circuits to the shared factory: no
                                   /// cache entry, no unit of work and no binding happen for it,
                                   /// even when ambientSession is given.
                                   /// </summary>
                                   public ISessionFactory GetFactory(string dataSourceName, ISession ambientSession)
                                   {
                                   // Checked before any lock is taken, so production lookups never
                                   // wait on factory builds or on unit-of-work bookkeeping.
                                   if (initializationService.IsProductionDatabaseName(dataSourceName))
                                   {
                                   return productionFactory;
                                   }

                                   // A factory is built at most once per name and then reused for
                                   // the proxy's lifetime. Building happens inside the lock, so a
                                   // slow build blocks every other caller that reaches this point
                                   // for any non-production source.
                                   ISessionFactory dataSourceFactory;
                                   lock (sessionFactoryCacheSyncRoot)
                                   {
                                   // Trace for "Reports": the first call misses, builds the
                                   // factory and stores it. Every later call, from any thread,
                                   // finds the key and reuses that same instance.
                                   if (!sessionFactories.ContainsKey(dataSourceName))
                                   {
                                   // If the build throws, Add never runs and the lock statement
                                   // releases the lock. The name then stays uncached, and the next
                                   // call tries the build again.
                                   sessionFactories.Add(dataSourceName, BuildCallBasedFactory(dataSourceName));
                                   }
                                   // Read while the lock is still held, so the local holds the
                                   // exact instance stored for this name.
                                   dataSourceFactory = sessionFactories[dataSourceName];
                                   }

                                   // With no ambient session only the factory is returned; the
                                   // caller then owns whatever sessions it opens from it.
                                   if (ambientSession != null)
                                   {
                                   // This section and the next take the same lock separately, so
                                   // the termination handler can run in between and remove the
                                   // entry just added. The next section therefore checks and adds
                                   // again rather than assuming the entry exists.
                                   lock (sessionToUnitsOfWorkCacheSyncRoot)
                                   {
                                   if (!sessionsToUnitsOfWork.ContainsKey(ambientSession))
                                   {
                                   sessionsToUnitsOfWork.Add(ambientSession, new Dictionary<string, IUnitOfWork>());
                                   }
                                   }

                                   // The first call for a session and data source creates the unit
                                   // of work. Later calls rebind its managed session if the
                                   // current session context has lost its binding, so
                                   // GetCurrentSession on that factory keeps returning the same
                                   // session.
                                   lock (sessionToUnitsOfWorkCacheSyncRoot)
                                   {
                                   // Re-created here if the termination handler removed the entry
                                   // after the previous lock was released, so the indexing into
                                   // sessionsToUnitsOfWork below cannot fail.
                                   if (!sessionsToUnitsOfWork.ContainsKey(ambientSession))
                                   {
                                   sessionsToUnitsOfWork.Add(ambientSession, new Dictionary<string, IUnitOfWork>());
                                   }
                                   // Example: GetFactory("Reports", s) followed by
                                   // GetFactory("Archive", s) gives s two units of work, one per
                                   // data source. A second session s2 asking for "Reports" gets
                                   // its own unit of work on the same cached factory.
                                   if (!sessionsToUnitsOfWork[ambientSession].ContainsKey(dataSourceName))
                                   {
                                   // The factory was taken from the cache above; a failed build
                                   // would already have thrown before it was added.
                                   ISessionFactory factory = dataSourceFactory;
                                   // A new UnitOfWorkFactory is made for each unit of work and is
                                   // not kept; only the unit of work it creates is stored.
                                   IUnitOfWorkFactory unitOfWorkFactory = new UnitOfWorkFactory(loggerFacade, factory);
                                   // Creation runs inside the lock, so a slow Create blocks other
                                   // sessions' lookups and terminations until it returns. If
                                   // Create throws, nothing is added, and the next call for this
                                   // session and name tries again.
                                   sessionsToUnitsOfWork[ambientSession].Add(dataSourceName, unitOfWorkFactory.Create());
                                   }
                                   else
                                   {
                                   // Asks whether this data source factory's current session
                                   // context has a bound session. A binding may not survive
                                   // between calls; under a thread-scoped context, for example, a
                                   // call arriving on another thread finds none. This check then
                                   // restores the managed session.
                                   if (!NHibernate.Context.CurrentSessionContext.HasBind(dataSourceFactory))
                                   {
                                   // If the context already holds a session, nothing is rebound,
                                   // even when that session is not this unit of work's managed
                                   // session.
                                   IUnitOfWork unitOfWork = sessionsToUnitsOfWork[ambientSession][dataSourceName];
                                   // The cast requires the stored unit of work to implement
                                   // ISessionOwner; otherwise an InvalidCastException leaves the
                                   // lock and reaches the caller. Bind attaches the session to the
                                   // current session context of the factory that owns that
                                   // session.
                                   NHibernate.Context.CurrentSessionContext.Bind(((ISessionOwner) unitOfWork).ManagedSession);
                                   }
                                   }
                                   }
                                   }

                                   // The same cached instance is returned with or without an
                                   // ambient session; the bookkeeping above changes only what is
                                   // stored for that session.
                                   return dataSourceFactory;
                                   }

                                   /// <summary>
                                   /// An empty or null name is passed on as string.Empty, so both
                                   /// configure the same default data source. The factory cache
                                   /// still stores them under the given key, and a null key makes
                                   /// Dictionary throw earlier in GetFactory.
                                   /// </summary>
                                   private ISessionFactory BuildCallBasedFactory(string dataSourceName)
                                   {
                                   NHibernate.Cfg.Configuration factoryConfiguration = null;
                                   if (!string.IsNullOrEmpty(dataSourceName))
                                   {
                                   factoryConfiguration = initializationService.ConfigurePersistence(dataSourceName);
                                   }
                                   else
                                   {
                                   factoryConfiguration = initializationService.ConfigurePersistence(string.Empty);
                                   }
                                   // Schema update runs when the factory is built, so the first
                                   // GetFactory call for a data source may alter its schema and
                                   // take noticeably longer.
                                   factoryConfiguration.SetProperty("hbm2ddl.auto", "update");
                                   // The SetProperty call before this replaces any hbm2ddl.auto
                                   // value the returned configuration already carried, so every
                                   // non-production source is built with update. Each call builds
                                   // a new, independent factory with its own caches and connection
                                   // provider; only GetFactory's cache limits this to one build
                                   // per name.
                                   return factoryConfiguration.BuildSessionFactory();
                                   }
                                   #endregion

                                   /// <summary>
                                   /// Disposes every unit of work tied to the ended session, then
                                   /// drops the entry so that later GetFactory calls with the same
                                   /// session object start fresh. Sessions that never went through
                                   /// GetFactory with an ambient session have no entry and are
                                   /// ignored.
                                   /// </summary>
                                   private void SessionFactoryProxySessionTerminated(object sender, SessionLifetimeEventArgs e)
                                   {
                                   // Takes the same lock as GetFactory's bookkeeping, so a session
                                   // cannot gain a new unit of work while its existing ones are
                                   // being disposed. The handler runs on whatever thread the
                                   // observer raises the event on.
                                   lock (sessionToUnitsOfWorkCacheSyncRoot)
                                   {
                                   if (sessionsToUnitsOfWork.ContainsKey(e.Session))
                                   {
                                   // If one Dispose throws, the loop stops there. The remaining
                                   // units of work stay undisposed, Clear and Remove are skipped,
                                   // and the exception goes back to the observer that raised the
                                   // event.
                                   foreach (KeyValuePair<string, IUnitOfWork> pair in sessionsToUnitsOfWork[e.Session])
                                   {
                                   pair.Value.Dispose();
                                   }

                                   // Clearing before removing empties the inner dictionary for
                                   // anyone still holding a reference to it.
                                   sessionsToUnitsOfWork[e.Session].Clear();
                                   // After removal, GetAttachedUnitOfWork returns null for every
                                   // data source of this session.
                                   sessionsToUnitsOfWork.Remove(e.Session);
                                   }
                                   }
                                   }

                                   #region Delegated members

                                   /// <summary>
                                   /// Only the production factory is disposed here; the factories
                                   /// built for other data sources stay in sessionFactories.
                                   /// </summary>
                                   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "jd:Need to change.")]
                                   public void Dispose()
                                   {
                                   // The session map and the units of work it holds are also left
                                   // untouched. GetFactory still returns the now-disposed
                                   // production factory for the production name.
                                   productionFactory.Dispose();
                                   }

                                   /// <summary>
                                   /// Like every member below, this acts on the production factory
                                   /// only. Work against another data source goes through the
                                   /// factory that GetFactory returns for it.
                                   /// </summary>
                                   public ISession OpenSession(System.Data.Common.DbConnection conn)
                                   {
                                   return productionFactory.OpenSession(conn);
                                   }

                                   public ISession OpenSession(IInterceptor sessionLocalInterceptor)
                                   {
                                   return productionFactory.OpenSession(sessionLocalInterceptor);
                                   }

                                   public ISession OpenSession()
                                   {
                                   return productionFactory.OpenSession();
                                   }

                                   public IClassMetadata GetClassMetadata(Type persistentClass)
                                   {
                                   return productionFactory.GetClassMetadata(persistentClass);
                                   }

                                   public IClassMetadata GetClassMetadata(string entityName)
                                   {
                                   return productionFactory.GetClassMetadata(entityName);
                                   }

                                   public ICollectionMetadata GetCollectionMetadata(string roleName)
                                   {
                                   return productionFactory.GetCollectionMetadata(roleName);
                                   }

                                   public IDictionary<string, IClassMetadata> GetAllClassMetadata()
                                   {
                                   return productionFactory.GetAllClassMetadata();
                                   }

                                   public IDictionary<string, ICollectionMetadata> GetAllCollectionMetadata()
                                   {
                                   return productionFactory.GetAllCollectionMetadata();
                                   }

                                   /// <summary>
                                   /// Closes the production factory only, and IsClosed reflects
                                   /// that; factories cached for other data sources stay open.
                                   /// </summary>
                                   public void Close()
                                   {
                                   productionFactory.Close();
                                   }

                                   /// <summary>
                                   /// The eviction members clear the production factory's
                                   /// second-level cache only; entries cached by factories built in
                                   /// GetFactory remain.
                                   /// </summary>
                                   public void Evict(Type persistentClass)
                                   {
                                   productionFactory.Evict(persistentClass);
                                   }

                                   public void Evict(Type persistentClass, object id)
                                   {
                                   productionFactory.Evict(persistentClass, id);
                                   }

                                   public void EvictEntity(string entityName)
                                   {
                                   productionFactory.EvictEntity(entityName);
                                   }

                                   public void EvictEntity(string entityName, object id)
                                   {
                                   productionFactory.EvictEntity(entityName, id);
                                   }

                                   public void EvictCollection(string roleName)
                                   {
                                   productionFactory.EvictCollection(roleName);
                                   }

                                   public void EvictCollection(string roleName, object id)
                                   {
                                   productionFactory.EvictCollection(roleName, id);
                                   }

                                   public void EvictQueries()
                                   {
                                   productionFactory.EvictQueries();
                                   }

                                   public void EvictQueries(string cacheRegion)
                                   {
                                   productionFactory.EvictQueries(cacheRegion);
                                   }

                                   /// <summary>
                                   /// Stateless sessions opened here also connect to the production
                                   /// database.
                                   /// </summary>
                                   public IStatelessSession OpenStatelessSession()
                                   {
                                   return productionFactory.OpenStatelessSession();
                                   }

                                   public FilterDefinition GetFilterDefinition(string filterName)
                                   {
                                   return productionFactory.GetFilterDefinition(filterName);
                                   }

                                   /// <summary>
                                   /// Returns the session bound in the production factory's own
                                   /// context. Bindings that GetFactory restores for non-production
                                   /// sources are checked against those factories, not against this
                                   /// one.
                                   /// </summary>
                                   public ISession GetCurrentSession()
                                   {
                                   return productionFactory.GetCurrentSession();
                                   }

                                   public IStatelessSession OpenStatelessSession(System.Data.Common.DbConnection connection)
                                   {
                                   return productionFactory.OpenStatelessSession(connection);
                                   }

                                   public ISession OpenSession(System.Data.Common.DbConnection conn, IInterceptor sessionLocalInterceptor)
                                   {
                                   return productionFactory.OpenSession(conn, sessionLocalInterceptor);
                                   }

                                   public IDictionary<string, ICache> GetAllSecondLevelCacheRegions()
                                   {
                                   return productionFactory.GetAllSecondLevelCacheRegions();
                                   }

                                   public ICollectionPersister GetCollectionPersister(string role)
                                   {
                                   return productionFactory.GetCollectionPersister(role);
                                   }

                                   public ISet<string> GetCollectionRolesByEntityParticipant(string entityName)
                                   {
                                   return productionFactory.GetCollectionRolesByEntityParticipant(entityName);
                                   }

                                   /// <summary>
                                   /// Persisters are looked up in the production mappings only, so
                                   /// an entity mapped solely for another data source is unknown
                                   /// here.
                                   /// </summary>
                                   public IEntityPersister GetEntityPersister(string entityName)
                                   {
                                   return productionFactory.GetEntityPersister(entityName);
                                   }

                                   public IIdentifierGenerator GetIdentifierGenerator(string rootEntityName)
                                   {
                                   return productionFactory.GetIdentifierGenerator(rootEntityName);
                                   }

                                   public string[] GetImplementors(string entityOrClassName)
                                   {
                                   return productionFactory.GetImplementors(entityOrClassName);
                                   }

                                   public string GetImportedClassName(string name)
                                   {
                                   return productionFactory.GetImportedClassName(name);
                                   }

                                   public NamedQueryDefinition GetNamedQuery(string queryName)
                                   {
                                   return productionFactory.GetNamedQuery(queryName);
                                   }

                                   public NamedSQLQueryDefinition GetNamedSQLQuery(string queryName)
                                   {
                                   return productionFactory.GetNamedSQLQuery(queryName);
                                   }

                                   public IQueryCache GetQueryCache(string regionName)
                                   {
                                   return productionFactory.GetQueryCache(regionName);
                                   }

                                   public ResultSetMappingDefinition GetResultSetMapping(string resultSetRef)
                                   {
                                   return productionFactory.GetResultSetMapping(resultSetRef);
                                   }

                                   /// <summary>
                                   /// Query strings are parsed against the production mappings, so
                                   /// aliases and types come from that model.
                                   /// </summary>
                                   public string[] GetReturnAliases(string queryString)
                                   {
                                   return productionFactory.GetReturnAliases(queryString);
                                   }

                                   public IType[] GetReturnTypes(string queryString)
                                   {
                                   return productionFactory.GetReturnTypes(queryString);
                                   }

                                   public ICache GetSecondLevelCacheRegion(string regionName)
                                   {
                                   return productionFactory.GetSecondLevelCacheRegion(regionName);
                                   }

                                   public ISession OpenSession(System.Data.Common.DbConnection connection, bool flushBeforeCompletionEnabled, bool autoCloseSessionEnabled,
                                   ConnectionReleaseMode connectionReleaseMode)
                                   {
                                   return productionFactory.OpenSession(connection, flushBeforeCompletionEnabled, autoCloseSessionEnabled,
                                                                        connectionReleaseMode);
                                   }

                                   /// <summary>
                                   /// Unlike GetEntityPersister, this returns null for an unknown
                                   /// entity name instead of throwing.
                                   /// </summary>
                                   public IEntityPersister TryGetEntityPersister(string entityName)
                                   {
                                   return productionFactory.TryGetEntityPersister(entityName);
                                   }

                                   public string TryGetGuessEntityName(Type implementor)
                                   {
                                   return productionFactory.TryGetGuessEntityName(implementor);
                                   }

                                   public string GetIdentifierPropertyName(string className)
                                   {
                                   // These IMapping members are reached through an explicit cast
                                   // because the implementor exposes them only through that
                                   // interface.
                                   return ((IMapping) productionFactory).GetIdentifierPropertyName(className);
                                   }

                                   public IType GetIdentifierType(string className)
                                   {
                                   return ((IMapping) productionFactory).GetIdentifierType(className);
                                   }

                                   public IType GetReferencedPropertyType(string className, string propertyName)
                                   {
                                   return ((IMapping)productionFactory).GetReferencedPropertyType(className, propertyName);
                                   }

                                   public bool HasNonIdentifierPropertyNamedId(string className)
                                   {
                                   return ((IMapping)productionFactory).HasNonIdentifierPropertyNamedId(className);
                                   }

                                   // Members NHibernate 5 adds to the session factory, delegated like the others.
                                   public ISessionBuilder WithOptions()
                                   {
                                   // Builders come from the production factory, so sessions
                                   // configured through them also target the production database.
                                   return productionFactory.WithOptions();
                                   }

                                   public IStatelessSessionBuilder WithStatelessOptions()
                                   {
                                   return productionFactory.WithStatelessOptions();
                                   }

                                   public System.Threading.Tasks.Task CloseAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   // Each async member returns the production factory's task
                                   // directly, with no await in between. Its completion,
                                   // cancellation and faults are therefore exactly those of the
                                   // production call.
                                   return productionFactory.CloseAsync(cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictAsync(Type persistentClass, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictAsync(persistentClass, cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictAsync(Type persistentClass, object id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictAsync(persistentClass, id, cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictEntityAsync(string entityName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictEntityAsync(entityName, cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictEntityAsync(string entityName, object id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictEntityAsync(entityName, id, cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictCollectionAsync(string roleName, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictCollectionAsync(roleName, cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictCollectionAsync(string roleName, object id, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictCollectionAsync(roleName, id, cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictQueriesAsync(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictQueriesAsync(cancellationToken);
                                   }

                                   public System.Threading.Tasks.Task EvictQueriesAsync(string cacheRegion, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
                                   {
                                   return productionFactory.EvictQueriesAsync(cacheRegion, cancellationToken);
                                   }
                                   #endregion
                                    }
}
