using System;
using System.Linq;

using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using NHibernate;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
  /// <summary>
  /// This delegate is used for passing events up from a <see cref="ISessionLifetimeObserver"/>.
  /// </summary>
  public delegate void SessionLifetimeEventHandler(Object sender, SessionLifetimeEventArgs e);
}
