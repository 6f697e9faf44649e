/*
 * Holds pack URIs for icons compiled into the QCHT.CoreApp assembly and hands them out in two
 * forms. Open, Close and Plus return the stored Uri itself, so the caller builds its own image.
 * The other properties wrap their Uri in a new BitmapImage on every read. A getter is tied to its
 * field by name, not by where it sits, so a property placed beside another field still returns its
 * own.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraviTec.CoreApp.Resources.Icons
{
    /// <summary>
    /// Static initializers run before any member is first used, so every field is set before a
    /// getter reads it. A Uri with bad syntax throws there and fails the whole type. A well-formed
    /// path to a missing image only fails when a BitmapImage loads it.
    /// </summary>
    public static class DraviTecIcons
    {
        private static readonly Uri openIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/open.png");
        /// <summary>
        /// Uri is immutable, so every caller can safely share this one instance.
        /// </summary>
        public static Uri Open { get { return openIconUri; } }

        private static readonly Uri experimentStatusIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-exp_setup.png");
        public static Uri Close { get { return closeIconUri; } }

        private static readonly Uri closeIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/close.png");
        public static Uri Plus { get { return plusIconUri; } }

        private static readonly Uri plusIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/plus.png");
        /// <summary>
        /// Each read builds a separate, unfrozen BitmapImage on the calling thread. Two reads never
        /// return the same object, and each image belongs to the thread that read it.
        /// </summary>
        public static ImageSource ExperimentStatusIconUri { get { return new BitmapImage(experimentStatusIconUri); } }

        private static readonly Uri ralsatraLogoIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/RALSATRA-logo_B80H69.png");
        public static ImageSource RalsatraLogoIconUri { get { return new BitmapImage(ralsatraLogoIconUri); } }

        /// <summary>
        /// Hover, enabled and disabled log-off images each get their own file and property; nothing
        /// here chooses between them.
        /// </summary>
        private static readonly Uri statusBarLogOffButtonHoverIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-logout_hover.png");
        public static ImageSource StatusBarLogOffButtonHoverIconUri { get { return new BitmapImage(statusBarLogOffButtonHoverIconUri); } }

        private static readonly Uri statusBarLogOffButtonEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-logout_enabled.png");
        public static ImageSource StatusBarLogOffButtonEnabledIconUri { get { return new BitmapImage(statusBarLogOffButtonEnabledIconUri); } }

        private static readonly Uri statusBarLogOffButtonDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-logout_disabled.png");
        public static ImageSource StatusBarLogOffButtonDisabledIconUri { get { return new BitmapImage(statusBarLogOffButtonDisabledIconUri); } }

        /// <summary>
        /// Undo and redo name their hover file enabled-hover, unlike the log-off hover file, so a
        /// new entry must copy the exact file name.
        /// </summary>
        private static readonly Uri undoHoverIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-undo_enabled-hover.png");
        public static ImageSource UndoHoverIconUri { get { return new BitmapImage(undoHoverIconUri); } }

        private static readonly Uri undoEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-undo_enabled.png");
        public static ImageSource UndoEnabledIconUri { get { return new BitmapImage(undoEnabledIconUri); } }

        private static readonly Uri undoDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-undo_disabled.png");
        public static ImageSource UndoDisabledIconUri { get { return new BitmapImage(undoDisabledIconUri); } }

        private static readonly Uri redoHoverIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-redo_enabled-hover.png");
        public static ImageSource RedoHoverIconUri { get { return new BitmapImage(redoHoverIconUri); } }

        private static readonly Uri redoEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-redo_enabled.png");
        public static ImageSource RedoEnabledIconUri { get { return new BitmapImage(redoEnabledIconUri); } }

        private static readonly Uri redoDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-redo_disabled.png");
        public static ImageSource RedoDisabledIconUri { get { return new BitmapImage(redoDisabledIconUri); } }

        /// <summary>
        /// Help has only an enabled image; no hover or disabled variant is defined here.
        /// </summary>
        private static readonly Uri helpIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/ic-button-help_enabled.png");
        public static ImageSource HelpIconUri { get { return new BitmapImage(helpIconUri); } }
    }
}
