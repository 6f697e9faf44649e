/*
 * Holds report options: whether to show a report, its type and format, where reports and samples
 * are saved, and an XSLT file path with a flag marking that path invalid. All values are stored as
 * given. Each setter checks for a change and, only then, writes the field and calls
 * OnPropertyChanged with the property name. No member here derives one value from another.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    using System;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    [Serializable]
    public class ReportSettings : ObjectModelBase 
    {
        /// <summary>
        /// Bool fields start false and the two enum fields start at the enum value 0, since the
        /// empty constructor sets nothing.
        /// </summary>
        private bool isDisplayReport;
        private ReportType reportType;
        private ReportFormat reportFormat;
        /// <summary>
        /// The origin and standard directory flags for reports, and the matching pair for samples,
        /// are independent. Both flags of a pair can be true or both false, and no setter clears
        /// the other.
        /// </summary>
        private bool isReportSaveToOriginDirectory;
        private bool isReportSaveToStandardDirectory;
        private bool isSampleSaveToOriginDirectory;
        private bool isSampleSaveToStandardDirectory;

        private string xsltFilePath;
        /// <summary>
        /// This flag is stored separately from xsltFilePath. Assigning a new path leaves it
        /// unchanged, and nothing in this class sets it from the path.
        /// </summary>
        private bool xsltTPathInvalid;

        public ReportSettings()
        {
        }

        public bool IsDisplayReport
        {
            get 
            { 
                return this.isDisplayReport; 
            }

            set
            {
                if (this.isDisplayReport != value)
                {
                    this.isDisplayReport = value;
                    this.OnPropertyChanged("IsDisplayReport");
                }
            }
        }

        public ReportType ReportType
        {
            get 
            { 
                return this.reportType; 
            }

            set
            {
                // Enums compare by underlying value, so assigning the current ReportType again
                // raises no notification.
                if (this.reportType != value)
                {
                    this.reportType = value;
                    this.OnPropertyChanged("ReportType");
                }
            }
        }

        public ReportFormat ReportFormat
        {
            get 
            { 
                return this.reportFormat; 
            }

            set
            {
                if (this.reportFormat != value)
                {
                    this.reportFormat = value;
                    this.OnPropertyChanged("ReportFormat");
                }
            }
        }

        public bool IsReportSaveToOriginDirectory
        {
            get
            {
                return this.isReportSaveToOriginDirectory;
            }

            set
            {
                if (this.isReportSaveToOriginDirectory != value)
                {
                    this.isReportSaveToOriginDirectory = value;
                    this.OnPropertyChanged("IsReportSaveToOriginDirectory");
                }
            }
        }

        public bool IsReportSaveToStandardDirectory
        {
            get
            {
                return this.isReportSaveToStandardDirectory;
            }

            set
            {
                if (this.isReportSaveToStandardDirectory != value)
                {
                    this.isReportSaveToStandardDirectory = value;
                    this.OnPropertyChanged("IsReportSaveToStandardDirectory");
                }
            }
        }

        public bool IsSampleSaveToOriginDirectory
        {
            get
            {
                return this.isSampleSaveToOriginDirectory;
            }

            set
            {
                if (this.isSampleSaveToOriginDirectory != value)
                {
                    this.isSampleSaveToOriginDirectory = value;
                    this.OnPropertyChanged("IsSampleSaveToOriginDirectory");
                }
            }
        }

        public bool IsSampleSaveToStandardDirectory
        {
            get
            {
                return this.isSampleSaveToStandardDirectory;
            }

            set
            {
                if (this.isSampleSaveToStandardDirectory != value)
                {
                    this.isSampleSaveToStandardDirectory = value;
                    this.OnPropertyChanged("IsSampleSaveToStandardDirectory");
                }
            }
        }

        /// <summary>
        /// The property is named XsltTFilePath while its field is xsltFilePath. The notification
        /// string matches the property, which is the name listeners see.
        /// </summary>
        public string XsltTFilePath
        {
            get 
            { 
                return this.xsltFilePath; 
            }

            set
            {
                // String != compares content, so switching null to an empty path counts as a
                // change and notifies, while assigning an equal string does not.
                if (this.xsltFilePath != value)
                {
                    this.xsltFilePath = value;
                    this.OnPropertyChanged("XsltTFilePath");
                }
            }
        }

        public bool XsltTPathInvalid
        {
            get
            {
                return this.xsltTPathInvalid;
            }

            set
            {
                if (this.xsltTPathInvalid != value)
                {
                    this.xsltTPathInvalid = value;
                    this.OnPropertyChanged("XsltTPathInvalid");
                }
            }
        }
    }
}
