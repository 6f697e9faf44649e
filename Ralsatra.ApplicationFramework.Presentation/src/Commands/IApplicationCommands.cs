namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// The session and application commands of the shell (log on, lock, exit, ...).
    /// </summary>
    public interface IApplicationCommands
    {
        RalsatraCommand LogOnCommand { get; }

        RalsatraCommand ServiceLogOnCommand { get; }

        RalsatraCommand LogOffCommand { get; }

        RalsatraCommand LockCommand { get; }

        RalsatraCommand UnlockCommand { get; }

        RalsatraCommand ExitCommand { get; }

        RalsatraCommand ShutdownCommand { get; }

        RalsatraCommand NewSessionCommand { get; }

        RalsatraCommand ChangePasswordCommand { get; }
    }
}
