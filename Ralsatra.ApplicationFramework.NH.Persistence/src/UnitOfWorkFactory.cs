using System;
using System.Collections.Generic;
using System.Threading;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.NH.Persistence.Resources;

using ISession = NHibernate.ISession;
using ISessionFactory = NHibernate.ISessionFactory;
using CurrentSessionContext = NHibernate.Context.CurrentSessionContext;
using MessageKeys = Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.MessageKeys;    // to make it more explicit

namespace Ralsatra.ApplicationFramework.NH.Persistence {
	/// <summary>
	/// Encapsulates NHibernate's way of handling units of work.
	/// </summary>
	public class UnitOfWorkFactory : IUnitOfWorkFactory, ISessionLifetimeObserver {
		public event SessionLifetimeEventHandler SessionOpened;
		public event SessionLifetimeEventHandler SessionTerminated;

		// to be sure that we don't modify a single session count in different threads simultaneously,
		// we use this object as a synchronization indicator
		private static readonly Dictionary<ISession, Int32> sessionCount = new Dictionary<ISession, Int32>();

		private readonly IRalsatraLoggerFacade logger;
		private readonly ISessionFactory sessionFactory;

		public UnitOfWorkFactory(IRalsatraLoggerFacade logger, ISessionFactory sessionFactory) {
			this.logger = logger;
			this.sessionFactory = sessionFactory;
		}

		#region IUnitOfWorkFactory Members

		/// <summary>
		/// Create method returns a unit of work based on the specific implementation.
		/// </summary>
		public IUnitOfWork Create() {
			// The dictionary is static, so this lock serializes counting across every factory
			// instance and thread.
			lock (sessionCount) {		// implicit try-finally - no need for additional code
				// if a factory's session is already bound to this thread,
				// we need to make sure it only gets disposed when the outermost unit of work is exited
				if (CurrentSessionContext.HasBind(sessionFactory)) {
					var session = sessionFactory.GetCurrentSession();
					// A bound session has an entry here because binding and adding happen together
					// below; otherwise the indexer throws KeyNotFoundException.
					sessionCount[session]++;		// a session with current count value must exist
					logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UnitOfWork, new RalsatraMessage(
						MessageKeys.UnitOfWork_Count,
						session,
						sessionCount[session]
					));

					// Nested units share the bound session and only its count grows, e.g. three
					// nested Create calls leave it at 3.
					return new UnitOfWork(this, session);
				}
			
				// we are creating a new session now, so we need to update the management code
				var newSession = sessionFactory.OpenSession();
				// Binding makes this session current for the factory, so the next Create in this
				// context takes the branch above.
				CurrentSessionContext.Bind(newSession);
				sessionCount.Add(newSession, 1);
				// Listeners run inside the lock, so Create or close calls from other threads wait
				// until handlers return.
				if (SessionOpened != null)
					SessionOpened(this, new SessionLifetimeEventArgs(newSession));

				// traces 
				logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UnitOfWork, new RalsatraMessage(
						MessageKeys.UnitOfWork_Count,
						newSession,
						sessionCount[newSession]
				));
				var sbm = new RalsatraMessage(Resources.TechnicalMessages.MessageKeys.UnbindSession_LogMessage, Thread.CurrentThread.ManagedThreadId);
				logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UnitOfWork, sbm);

				return new UnitOfWork(this, newSession);
			}
		}

		#endregion

		/// <summary>
		/// Each call undoes one increment made by Create for the same session.
		/// </summary>
		internal void CloseUnitOfWork(UnitOfWork unitOfWork) {
			if (unitOfWork == null)
				throw new ArgumentNullException("unitOfWork");
			if (unitOfWork.Session == null)
				throw new ArgumentException(TechnicalMessages.SessionCannotBeNull_Assertion, "unitOfWork");

			lock (sessionCount) {		// implicit try-finally - no need for additional code
				// update reference count for this session
				var session = unitOfWork.Session;
				// The session must still have an entry; closing again after removal throws
				// KeyNotFoundException.
				sessionCount[session]--;
				logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UnitOfWork, new RalsatraMessage(
						MessageKeys.UnitOfWork_Count,
						session,
						sessionCount[session]
				));

				// Only the outermost close reaches zero, e.g. counts go 3, 2, 1, 0 for three
				// nested units.
				if (sessionCount[session] <= 0) {
					sessionCount.Remove(session);
					if (session.IsOpen) {
						var sbm = new RalsatraMessage(Resources.TechnicalMessages.MessageKeys.UnbindSession_LogMessage, Thread.CurrentThread.ManagedThreadId);
						logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UnitOfWork, sbm);

						// SessionTerminated happens only when the session is still open.
						CurrentSessionContext.Unbind(sessionFactory);
						if (SessionTerminated != null)
							SessionTerminated(this, new SessionLifetimeEventArgs(session));
					} else {
						var sbm = new RalsatraMessage(Resources.TechnicalMessages.MessageKeys.UnbindSession_SessionAlreadyClosed_LogMessage, Thread.CurrentThread.ManagedThreadId);
						logger.Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UnitOfWork, sbm);
						CurrentSessionContext.Unbind(sessionFactory);
					}
					// Disposed in both branches once the count reaches zero.
					session.Dispose();
				}
			}
		}
	}
}
