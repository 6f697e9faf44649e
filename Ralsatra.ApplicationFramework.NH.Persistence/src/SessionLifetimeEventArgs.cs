/*
 * Carries the NHibernate session that a session lifetime event passes to its handlers.
 */
using System;

using ISession = NHibernate.ISession;

namespace Ralsatra.ApplicationFramework.NH.Persistence {
	public class SessionLifetimeEventArgs : EventArgs {
		/// <summary>
		/// Set only by the constructor; a null session is accepted unchecked.
		/// </summary>
		public ISession Session { get; private set; }

		public SessionLifetimeEventArgs(ISession session) {
			Session = session;
		}
	}
}
