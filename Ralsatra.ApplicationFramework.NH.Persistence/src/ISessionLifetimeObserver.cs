namespace Ralsatra.ApplicationFramework.NH.Persistence
{
  /// <summary>
  /// Objects that implement this interface can act as session lifetime event
  /// providers, where their <see cref="SessionOpened" /> and <see cref="SessionTerminated" />
  /// events can signal when <see cref="NHibernate.ISession" /> instances should be opened
  /// or pre-emptively closed, respectively.
  /// </summary>
  /// <remarks>
  /// This interface does not respect UnitOfWork semantics. If you wish
  /// that, you may want to subclass the UnitOfWork object:
  /// <see cref="UnitOfWork" />.
  /// </remarks>
  /// <seealso cref="NHibernateFactoryManager" />
  public interface ISessionLifetimeObserver
  {
    /// <summary>
    /// Occurs when [session is opened].
    /// </summary>
    event SessionLifetimeEventHandler SessionOpened;

    /// <summary>
    /// Occurs when [session is terminated].
    /// </summary>
    event SessionLifetimeEventHandler SessionTerminated;
  }
}
