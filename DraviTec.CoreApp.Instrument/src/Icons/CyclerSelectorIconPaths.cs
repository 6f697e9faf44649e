/*
 * Gives the cycler status views fixed pack URIs for PNG icons built into the
 * DraviTec.CoreApp.Instrument assembly under Resources/Icons/Cycler. There are eleven private
 * static fields, each set by the type initializer, and eleven matching read-only properties that
 * hand them out. No state changes after initialization, so any thread can read the properties.
 */
using System;

namespace DraviTec.CoreApp.Instrument.Icons
{
    /// <summary>
    /// Pack URIs of the cycler status icons in this assembly. Each Uri is built once, when the
    /// class is first used, and every getter returns that same instance.
    /// </summary>
    public static class CyclerSelectorIconPaths
    {
        private static readonly Uri instrumentActiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_active.png");
        private static readonly Uri instrumentEnabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_enabled.png");
        private static readonly Uri instrumentDisabledIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_disabled.png");
        private static readonly Uri instrumentErrorIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_error.png");
        private static readonly Uri instrumentUnpluggedActiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_unplugged_active.png");
        private static readonly Uri instrumentUnpluggedPassiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_unplugged_passive.png");
        private static readonly Uri instrumentStatusErrorActiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_status_error_active.png");
        private static readonly Uri instrumentStatusErrorPassiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_status_error_passive.png");
        private static readonly Uri instrumentStatusCompletedActiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_status_completed_active.png");
        private static readonly Uri instrumentCalibrationStatusIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_calibration_status.png");
        private static readonly Uri instrumentStatusMaintenanceActiveIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Instrument;component/Resources/Icons/Cycler/instrument_status_maintenance_active.png");

        /// <summary>
        /// Uri is immutable, so handing every caller the same instance cannot let one caller change
        /// the value another one sees.
        /// </summary>
        public static Uri InstrumentActiveIconUri { get { return instrumentActiveIconUri; } }
        public static Uri InstrumentEnabledIconUri { get { return instrumentEnabledIconUri; } }
        public static Uri InstrumentDisabledIconUri { get { return instrumentDisabledIconUri; } }
        public static Uri InstrumentErrorIconUri { get { return instrumentErrorIconUri; } }
        public static Uri InstrumentUnpluggedActiveIconUri { get { return instrumentUnpluggedActiveIconUri; } }
        public static Uri InstrumentUnpluggedPassiveIconUri { get { return instrumentUnpluggedPassiveIconUri; } }
        public static Uri InstrumentStatusErrorActiveIconUri { get { return instrumentStatusErrorActiveIconUri; } }
        public static Uri InstrumentStatusErrorPassiveIconUri { get { return instrumentStatusErrorPassiveIconUri; } }
        public static Uri InstrumentStatusCompletedActiveIconUri { get { return instrumentStatusCompletedActiveIconUri; } }
        public static Uri InstrumentCalibrationStatusIconUri { get { return instrumentCalibrationStatusIconUri; } }
        public static Uri InstrumentStatusMaintenanceActiveIconUri { get { return instrumentStatusMaintenanceActiveIconUri; } }
    }
}
