namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Media;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The controller's notifications in the notification area of the task bar.
    /// </summary>
    public partial class QIACubeHTController
    {
        /// <summary>
        /// How long a notification is shown, in milliseconds.
        /// </summary>
        private const int NotificationTimeout = 5000;

        /// <summary>
        /// Gets the name the plug-in is shown with.
        /// </summary>
        public string DisplayName
        {
            get { return Resources.Labels.QIACubeHT_DisplayName; }
        }

        /// <summary>
        /// Shows a balloon notification for <see cref="NotificationTimeout"/> and removes it again.
        /// </summary>
        /// <param name="title">The title of the notification.</param>
        /// <param name="message">The text of the notification.</param>
        /// <param name="icon">The icon of the notification.</param>
        /// <param name="clicked">Called when the user clicks the notification; may be null.</param>
        /// <returns>True once the notification was shown.</returns>
        public bool ShowNotification(string title, string message, Icon icon, EventHandler clicked)
        {
            using (NotifyIcon notifyIcon = new NotifyIcon { Icon = icon, Visible = true, BalloonTipTitle = title, BalloonTipText = message })
            {
                if (clicked != null)
                {
                    notifyIcon.BalloonTipClicked += clicked;
                }

                notifyIcon.ShowBalloonTip(NotificationTimeout);
                Thread.Sleep(NotificationTimeout);
                notifyIcon.Visible = false;
            }

            return true;
        }

        /// <summary>
        /// Plays the alert sound file once, or, when <paramref name="repeatSound"/> is set, again and
        /// again until <see cref="NotificationTimeout"/> has passed.
        /// </summary>
        /// <param name="soundFilePath">The wave file to play.</param>
        /// <param name="repeatSound">Whether the sound is repeated.</param>
        public void RunSoundBuzzer(string soundFilePath, bool repeatSound)
        {
            using (SoundPlayer player = new SoundPlayer(soundFilePath))
            {
                Stopwatch watch = Stopwatch.StartNew();
                do
                {
                    player.PlaySync();
                }
                while (repeatSound && watch.ElapsedMilliseconds < NotificationTimeout);
            }
        }
    }
}
