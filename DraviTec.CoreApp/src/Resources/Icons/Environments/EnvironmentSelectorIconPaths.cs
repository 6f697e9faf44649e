/*
 * Keeps the pack URIs for the environment selector's icons: home, service, configuration,
 * development, experiments and archive, each with an active, an enabled and a disabled image.
 * Every property returns the same stored Uri on each read and loads nothing itself. The consumer
 * decides when to turn a Uri into an image and which of the three states to show.
 */
using System;

namespace DraviTec.CoreApp.Resources.Icons.Environments
{
    /// <summary>
    /// Each environment follows one layout: three private readonly fields built once during type
    /// initialization, then three getters that only return them. Adding an environment means adding
    /// both halves.
    /// </summary>
    public static class EnvironmentSelectorIconPaths
    {
        /// <summary>
        /// The segment before ";component" is the assembly short name, QCHT.CoreApp, not the
        /// namespace DraviTec.CoreApp, so renaming the assembly breaks every path here. The rest
        /// must match the image's path inside that assembly, with the image compiled in as a
        /// resource. A wrong path is not caught when the Uri is built, only when an image is loaded
        /// from it.
        /// </summary>
        private static readonly Uri homeActiveIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-home_active.png");
        /// <summary>
        /// The enabled and disabled files differ from the active one only in the suffix after the
        /// underscore. All three must exist as resources, since nothing checks them in advance.
        /// </summary>
        private static readonly Uri homeEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-home_enabled.png");
        private static readonly Uri homeDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-home_disabled.png");
        /// <summary>
        /// Uri is immutable, so giving every caller the one shared instance cannot let one caller
        /// change what another sees.
        /// </summary>
        public static Uri HomeActiveIconUri { get { return homeActiveIconUri; } }
        public static Uri HomeEnabledIconUri { get { return homeEnabledIconUri; } }
        public static Uri HomeDisabledIconUri { get { return homeDisabledIconUri; } }

        private static readonly Uri serviceActiveIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-service_active.png");
        private static readonly Uri serviceEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-service_enabled.png");
        private static readonly Uri serviceDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-service_disabled.png");
        public static Uri ServiceActiveIconUri { get { return serviceActiveIconUri; } }
        public static Uri ServiceEnabledIconUri { get { return serviceEnabledIconUri; } }
        public static Uri ServiceDisabledIconUri { get { return serviceDisabledIconUri; } }

        /// <summary>
        /// From here the file names switch to an icon- prefix for configuration, development and
        /// archive, while experiments keeps ic-. Each new path must copy the real file name,
        /// because the prefix is not uniform.
        /// </summary>
        private static readonly Uri configurationActiveIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-configuration_active.png");
        private static readonly Uri configurationEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-configuration_enabled.png");
        private static readonly Uri configurationDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-configuration_disabled.png");
        public static Uri ConfigurationActiveIconUri { get { return configurationActiveIconUri; } }
        public static Uri ConfigurationEnabledIconUri { get { return configurationEnabledIconUri; } }
        public static Uri ConfigurationDisabledIconUri { get { return configurationDisabledIconUri; } }

        private static readonly Uri developmentActiveIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-development_active.png");
        private static readonly Uri developmentEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-development_enabled.png");
        private static readonly Uri developmentDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-development_disabled.png");
        /// <summary>
        /// These getters are listed enabled, disabled, active, unlike the groups above. Order has
        /// no effect, since each getter reads its field by name.
        /// </summary>
        public static Uri DevelopmentEnabledIconUri { get { return developmentEnabledIconUri; } }
        public static Uri DevelopmentDisabledIconUri { get { return developmentDisabledIconUri; } }
        public static Uri DevelopmentActiveIconUri { get { return developmentActiveIconUri; } }

        /// <summary>
        /// Experiments goes back to the ic- prefix, though it sits between two icon- groups.
        /// </summary>
        private static readonly Uri experimentsActiveIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-experiments_active.png");
        private static readonly Uri experimentsEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-experiments_enabled.png");
        private static readonly Uri experimentsDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/ic-experiments_disabled.png");
        public static Uri ExperimentsEnabledIconUri { get { return experimentsEnabledIconUri; } }
        public static Uri ExperimentsDisabledIconUri { get { return experimentsDisabledIconUri; } }
        public static Uri ExperimentsActiveIconUri { get { return experimentsActiveIconUri; } }

        /// <summary>
        /// Archive completes the six groups. Like the others, its getters return the field set once
        /// at type initialization and never reload or rebuild it.
        /// </summary>
        private static readonly Uri archiveActiveIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-archive_active.png");
        private static readonly Uri archiveEnabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-archive_enabled.png");
        private static readonly Uri archiveDisabledIconUri = new Uri("pack://application:,,,/QCHT.CoreApp;component/Resources/Icons/Environments/icon-archive_disabled.png");
        public static Uri ArchiveEnabledIconUri { get { return archiveEnabledIconUri; } }
        public static Uri ArchiveDisabledIconUri { get { return archiveDisabledIconUri; } }
        public static Uri ArchiveActiveIconUri { get { return archiveActiveIconUri; } }
    }
}
