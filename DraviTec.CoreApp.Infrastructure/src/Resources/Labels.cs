/*
 * Exposes localized label texts from the embedded Labels resources of this assembly. Each property
 * asks the shared manager for one entry in the current UI culture, so its text follows the culture
 * in effect at the moment of the read. Nothing is cached per property.
 */
namespace DraviTec.CoreApp.Infrastructure.Resources
{
    using System.Globalization;
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The labels of the application infrastructure.
    /// </summary>
    public class Labels
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is made on the first read and then kept for every later label
                // lookup.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreApp.Infrastructure.Resources.Labels", typeof(Labels).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// The property name and the resource name match exactly as spelled, so renaming one
        /// without the other breaks the lookup.
        /// </summary>
        public static string AdavancedReport_ExceptionTitle
        {
            // GetString returns null when neither the current UI culture nor its fallbacks hold
            // this name.
            get { return ResourceManager.GetString("AdavancedReport_ExceptionTitle", CultureInfo.CurrentUICulture); }
        }

        public static string AdvancedReportNoException_Title
        {
            get { return ResourceManager.GetString("AdvancedReportNoException_Title", CultureInfo.CurrentUICulture); }
        }

        public static string BasicReportNoException_Title
        {
            get { return ResourceManager.GetString("BasicReportNoException_Title", CultureInfo.CurrentUICulture); }
        }

        public static string BasicReport_ExceptionTitle
        {
            get { return ResourceManager.GetString("BasicReport_ExceptionTitle", CultureInfo.CurrentUICulture); }
        }

        public static string Configuration_QiacubeHTInstrument
        {
            get { return ResourceManager.GetString("Configuration_QiacubeHTInstrument", CultureInfo.CurrentUICulture); }
        }

        public static string Information_lbl
        {
            get { return ResourceManager.GetString("Information_lbl", CultureInfo.CurrentUICulture); }
        }

        /// <summary>
        /// This footer text goes with ordinary users, and the next one goes with service users.
        /// </summary>
        public static string Report_FooterHelperForNormalUser
        {
            get { return ResourceManager.GetString("Report_FooterHelperForNormalUser", CultureInfo.CurrentUICulture); }
        }

        public static string Report_FooterHelperForServiceUser
        {
            get { return ResourceManager.GetString("Report_FooterHelperForServiceUser", CultureInfo.CurrentUICulture); }
        }

        /// <summary>
        /// The footer helper texts are read separately, so each part of the footer can be localized
        /// on its own.
        /// </summary>
        public static string Report_FooterHelper_FileName
        {
            get { return ResourceManager.GetString("Report_FooterHelper_FileName", CultureInfo.CurrentUICulture); }
        }

        public static string Report_FooterHelper_InstrumentInformation
        {
            get { return ResourceManager.GetString("Report_FooterHelper_InstrumentInformation", CultureInfo.CurrentUICulture); }
        }

        /// <summary>
        /// The run progress labels are read on every access, so a culture change shows up on the
        /// next read.
        /// </summary>
        public static string RunProgress_Ptime_lbl
        {
            get { return ResourceManager.GetString("RunProgress_Ptime_lbl", CultureInfo.CurrentUICulture); }
        }

        public static string RunProgress_RunCompleted_lbl
        {
            get { return ResourceManager.GetString("RunProgress_RunCompleted_lbl", CultureInfo.CurrentUICulture); }
        }

        public static string RunProgress_RunStopped_lbl
        {
            get { return ResourceManager.GetString("RunProgress_RunStopped_lbl", CultureInfo.CurrentUICulture); }
        }

        /// <summary>
        /// This is the last of the run outcome labels, after completed and stopped.
        /// </summary>
        public static string RunProgress_RunFailed_lbl
        {
            get { return ResourceManager.GetString("RunProgress_RunFailed_lbl", CultureInfo.CurrentUICulture); }
        }
    }
}
