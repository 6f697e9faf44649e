using NHibernate;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
  /// <summary>
  /// A service that indicates it holds a <see cref="ISession"/> object. This session may
  /// be compared to others to access issues of ancillary ownership.
  /// </summary>
  public interface ISessionOwner
  {
    /// <summary>
    /// Gets the master <see cref="ISession"/> object held by this instance.
    /// </summary>
    /// <value>The managed session.</value>
    ISession ManagedSession { get; }
  }
}
