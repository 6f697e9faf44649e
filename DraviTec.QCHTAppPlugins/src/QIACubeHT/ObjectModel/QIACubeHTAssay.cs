namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using DraviTec.Common.ObjectModel.Constants;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.Infrastructure.Constants;
    using DraviTec.Common.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;

    /// <summary>
    /// Per-run settings of an assay: kit and lot, sample type and pretreatment, runscript, optional
    /// steps, plates, and elution and vacuum values. Each setter raises a change notification only
    /// when the value actually changes, so assigning the same value again is silent.
    /// </summary>
    [Serializable]
    public class QIACubeHTAssay : AssayBase
    {
        #region Fields

        /// <summary>
        /// Instance of <see cref="RunInformation"/> property.
        /// </summary>
        private RunInformation runInformation;

        /// <summary>
        /// Instance of <see cref="IsTemplate"/> property.
        /// </summary>
        private bool isTemplate;

        /// <summary>
        /// Instance of <see cref="KitConfiguration"/> property.
        /// </summary>
        private KitConfiguration kitConfiguration;

        /// <summary>
        /// Instance of <see cref="MaterialNumber"/> property.
        /// </summary>
        private string materialNumber;

        /// <summary>
        /// Instance of <see cref="KitLotNumber"/> property.
        /// </summary>
        private string kitLotNumber;

        /// <summary>
        /// Instance of <see cref="KitExpiryDate"/> property.
        /// </summary>
        private DateTime? kitExpiryDate;

        /// <summary>
        /// Instance of <see cref="InputPlateDetails"/> property.
        /// </summary>
        private PlateDetails inputPlateDetails;

        /// <summary>
        /// Instance of <see cref="OutputPlateDetails"/> property.
        /// </summary>
        private PlateDetails outputPlateDetails;

        /// <summary>
        /// Instance of <see cref="QGAssay"/> property.
        /// </summary>
        private QGAssay qgAssay;

        /// <summary>
        /// Instance of <see cref="SampleType"/> property.
        /// </summary>
        private string sampleType;

        /// <summary>
        /// Instance of <see cref="Pretreatment"/> property.
        /// </summary>
        private string pretreatment;

        /// <summary>
        /// Instance of <see cref="Runscript"/> property.
        /// </summary>
        private string runscript;

        /// <summary>
        /// Instance of <see cref="OptionalSteps"/> property.
        /// </summary>
        private List<OptionalStep> optionalSteps;

        /// <summary>
        /// Instance of <see cref="UseAdvancedOptions"/> property.
        /// </summary>
        private bool useAdvancedOptions;

        /// <summary>
        /// Instance of <see cref="TotalElutionVolume"/> property.
        /// </summary>
        private double totalElutionVolume;

        /// <summary>
        /// Instance of <see cref="VacuumIntensity"/> property.
        /// </summary>
        private double vacuumIntensity;

        /// <summary>
        /// Instance of <see cref="VacuumTime"/> property.
        /// </summary>
        private long vacuumTime;

        /// <summary>
        /// Instance of <see cref="ElutionSteps"/> property.
        /// </summary>
        private int elutionSteps;

        /// <summary>
        /// Instance of <see cref="RunscriptCode"/> property.
        /// </summary>
        private string runscriptCode;

        /// <summary>
        /// Instance of <see cref="SocketExceptionList"/> property.
        /// </summary>
        private List<SocketError> socketExceptionList;

        /// <summary>
        /// Instance of <see cref="ServiceTaskInfoList"/> property.
        /// </summary>
        private List<ServiceTaskInfo> serviceTaskInfoList;

        /// <summary>
        /// Instance of <see cref="IsHEPAFilterOn"/> property.
        /// </summary>
        private bool isHEPAFilterOn;

        /// <summary>
        /// Instance of <see cref="IsTopElute"/> property.
        /// </summary>
        private bool isTopElute;

        /// <summary>
        /// Instance of <see cref="IsPlateAssignmentWarning"/> property.
        /// </summary>
        private bool isPlateAssignmentWarning; 

        /// <summary>
        /// Backs IsAdvancedOptionModified.
        /// </summary>
        private bool isAdvancedOptionModified;

        /// <summary>
        /// Instance of <see cref="KitInformation"/> property.
        /// </summary>
        private string kitInformation;

        /// <summary>
        /// Instance of <see cref="SampleOutput"/> property.
        /// </summary>
        private string sampleOutput;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="QIACubeHTAssay"/> class
        /// </summary>
        public QIACubeHTAssay()
            : base()
        {
            // Assigned through the setter, so a change notification is raised from inside the
            // constructor, because the field starts null.
            this.KitConfiguration = new KitConfiguration();

            //// Added to instantiate QGAssay
            this.qgAssay = new QGAssay();
            // QGAssay is set on its field above and raises no notification. The two plates below
            // go through their setters and do notify.
            this.InputPlateDetails = new PlateDetails();
            this.OutputPlateDetails = new PlateDetails();
            // The lists start empty rather than null, so a fresh instance can be enumerated at
            // once. OptionalSteps can later be replaced with null; the other two lists cannot be
            // replaced.
            this.optionalSteps = new List<OptionalStep>();
            this.socketExceptionList = new List<SocketError>();
            this.serviceTaskInfoList = new List<ServiceTaskInfo>();

           
        }
        #endregion

        #region Properties
        /// <summary>
        /// Notified with a literal name rather than a PropertyNameConstants entry. The string must
        /// keep matching the property name for listeners to pick up the change.
        /// </summary>
        public bool IsPlateAssignmentWarning
        {
            get
            {
                return this.isPlateAssignmentWarning;
            }

            set
            {
                if (isPlateAssignmentWarning != value)
                {
                    this.isPlateAssignmentWarning = value;

                    base.OnPropertyChanged("IsPlateAssignmentWarning");
                }
            }
        }
        /// <summary>
        /// Literal notification name, as for IsPlateAssignmentWarning. Nothing in this class sets
        /// it, so it stays false until a caller does.
        /// </summary>
        public bool IsAdvancedOptionModified
        {
            get
            {
                return this.isAdvancedOptionModified;
            }

            set
            {
                if (isAdvancedOptionModified != value)
                {
                    this.isAdvancedOptionModified = value;

                    base.OnPropertyChanged("IsAdvancedOptionModified");
                }
            }
        }
        /// <summary>
        /// Compared by string value. Null and empty are distinct, so switching between them
        /// notifies.
        /// </summary>
        public string KitInformation
        {
            get
            {
                return kitInformation;
            }

            set
            {
                if (kitInformation != value)
                {
                    this.kitInformation = value;

                    base.OnPropertyChanged(PropertyNameConstants.KitInformation);
                }
            }
        }

        /// <summary>
        /// Gets whether the run has started (its start time is set).
        /// </summary>
        public bool IsExecutionStarted
        {
            get { return this.runInformation != null && this.runInformation.StartTime.HasValue; }
        }

        /// <summary>
        /// Gets or sets RunInformation
        /// </summary>
        public RunInformation RunInformation
        {
            get
            {
                return this.runInformation;
            }

            set
            {
                // The casts force reference comparison and bypass any == overload on
                // RunInformation. An equal but distinct instance still notifies, and the old
                // instance is replaced, not updated.
                if ((object)this.runInformation != (object)value)
                {
                    this.runInformation = value;
                    this.OnPropertyChanged(PropertyNameConstants.RunInformation);
                }
            }
        }

        /// <summary>
        /// Gets or sets QIACube run time.
        /// </summary>
        public long VacuumTime
        {
            get
            {
                return this.vacuumTime;
            }

            // Stored as given. Nothing here checks this value, ElutionSteps, VacuumIntensity or
            // TotalElutionVolume against the kit's AdvancedOptions ranges or defaults.
            set
            {
                if (this.vacuumTime != value)
                {
                    this.vacuumTime = value;
                    this.OnPropertyChanged(PropertyNameConstants.VacuumTime);
                }
            }
        }

        /// <summary>
        /// Gets or sets ElutionSteps
        /// </summary>
        public int ElutionSteps
        {
            get
            {
                return this.elutionSteps;
            }

            set
            {
                if (this.elutionSteps != value)
                {
                    this.elutionSteps = value;
                    this.OnPropertyChanged(PropertyNameConstants.ElutionSteps);
                }
            }
        }

        /// <summary>
        /// Gets or sets QIACube Vacuum intensity.
        /// </summary>
        public double VacuumIntensity
        {
            get
            {
                return this.vacuumIntensity;
            }

            set
            {
                // Double comparison: NaN never equals itself, so assigning NaN notifies every
                // time. 0.0 and -0.0 compare equal and do not notify.
                if (this.vacuumIntensity != value)
                {
                    this.vacuumIntensity = value;
                    this.OnPropertyChanged(PropertyNameConstants.VacuumIntensity);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use advanced options.
        /// </summary>
        public bool UseAdvancedOptions
        {
            get
            {
                return this.useAdvancedOptions;
            }

            set
            {
                if (this.useAdvancedOptions != value)
                {
                    this.useAdvancedOptions = value;
                    this.OnPropertyChanged(PropertyNameConstants.UseAdvancedOptions);
                }
            }
        }

        /// <summary>
        /// Gets or sets TotalElutionVolume
        /// </summary>
        public double TotalElutionVolume
        {
            get
            {
                return this.totalElutionVolume;
            }

            set
            {
                if (this.totalElutionVolume != value)
                {
                    this.totalElutionVolume = value;
                    this.OnPropertyChanged(PropertyNameConstants.TotalElutionVolume);
                }
            }
        }

        /// <summary>
        /// Gets or sets QGAssay
        /// </summary>
        public QGAssay QGAssay
        {
            get
            {
                return this.qgAssay;
            }

            set
            {
                // Reference comparison. Null is accepted, after which the getter returns null
                // instead of the constructor's instance.
                if ((object)this.qgAssay != (object)value)
                {
                    this.qgAssay = value;
                    this.OnPropertyChanged(PropertyNameConstants.QGAssay);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Kit Lot number of the kit used.
        /// </summary>
        public string KitLotNumber
        {
            get
            {
                return this.kitLotNumber;
            }

            set
            {
                if (this.kitLotNumber != value)
                {
                    this.kitLotNumber = value;
                    this.OnPropertyChanged(PropertyNameConstants.KitLotNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Material number of the kit used for the experiment.
        /// </summary>
        public string MaterialNumber
        {
            get
            {
                return this.materialNumber;
            }

            set
            {
                if (this.materialNumber != value)
                {
                    this.materialNumber = value;
                    this.OnPropertyChanged(PropertyNameConstants.MaterialNumber);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Sample Type of the kit used for the experiment.
        /// </summary>
        public string SampleType
        {
            get
            {
                return this.sampleType;
            }

            set
            {
                if (this.sampleType != value)
                {
                    this.sampleType = value;
                    // Literal notification name; keep it in step with the property name.
                    this.OnPropertyChanged("SampleType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the PreTreatment of the kit used for the experiment.
        /// </summary>
        public string Pretreatment
        {
            get
            {
                return this.pretreatment;
            }

            set
            {
                if (this.pretreatment != value)
                {
                    this.pretreatment = value;
                    this.OnPropertyChanged(PropertyNameConstants.Pretreatment);
                }
            }
        }
        /// <summary>
        /// Gets or sets the Sample Output summary for particular application and RNA/DNA selection
        /// </summary>
        public string SampleOutput
        {
            get
            {
                return this.sampleOutput;
            }

            set
            {
                if (this.sampleOutput != value)
                {
                    this.sampleOutput = value;
                    this.OnPropertyChanged(PropertyNameConstants.SampleOutput);
                }
            }
        }
        /// <summary>
        /// Gets or sets the Runscript code of the QiaCube run.
        /// </summary>
        public string RunscriptCode
        {
            get
            {
                return this.runscriptCode;
            }

            set
            {
                if (this.runscriptCode != value)
                {
                    this.runscriptCode = value;
                    this.OnPropertyChanged(PropertyNameConstants.RunscriptCode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Runscript used for the experiment.
        /// </summary>
        public string Runscript
        {
            get
            {
                return this.runscript;
            }

            set
            {
                if (this.runscript != value)
                {
                    this.runscript = value;
                    this.OnPropertyChanged(PropertyNameConstants.Runscript);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Optional steps of the kit used.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "CN : Required. ")]
        public List<OptionalStep> OptionalSteps
        {
            get
            {
                return this.optionalSteps;
            }

            // Replaces the list without any notification and accepts null. Listeners must re-read
            // OptionalSteps themselves. Adding or removing steps inside the list never notifies.
            set
            {
                this.optionalSteps = value;
            }
        }

        /// <summary>
        /// Gets or sets KitConfiguration
        /// </summary>
        public KitConfiguration KitConfiguration
        {
            get
            {
                return this.kitConfiguration;
            }

            set
            {
                // Reference comparison. The instance created in the constructor is replaced, not
                // merged with the new one.
                if ((object)this.kitConfiguration != (object)value)
                {
                    this.kitConfiguration = value;
                    this.OnPropertyChanged(PropertyNameConstants.KitConfiguration);
                }
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether Assay is template
        /// </summary>
        public bool IsTemplate
        {
            get
            {
                return this.isTemplate;
            }

            set
            {
                if (this.isTemplate != value)
                {
                    this.isTemplate = value;
                    this.OnPropertyChanged(PropertyNameConstants.IsTemplate);
                }
            }
        }

        /// <summary>
        /// Gets or sets the input plate details
        /// </summary>
        public PlateDetails InputPlateDetails
        {
            get
            {
                return this.inputPlateDetails;
            }

            set
            {
                // This setter, OutputPlateDetails and KitExpiryDate call base.OnPropertyChanged,
                // which skips any override of OnPropertyChanged in a subclass. The other setters
                // call this.OnPropertyChanged, which would reach such an override.
                if ((object)this.inputPlateDetails != (object)value)
                {
                    this.inputPlateDetails = value;
                    base.OnPropertyChanged(PropertyNameConstants.InputPlateDetails);
                }
            }
        }

        /// <summary>
        /// Gets or sets the output plate details
        /// </summary>
        public PlateDetails OutputPlateDetails
        {
            get
            {
                return this.outputPlateDetails;
            }

            set
            {
                if ((object)this.outputPlateDetails != (object)value)
                {
                    this.outputPlateDetails = value;
                    base.OnPropertyChanged(PropertyNameConstants.OutputPlateDetails);
                }
            }
        }

        /// <summary>
        /// Gets or sets the expiry date of the kit
        /// </summary>
        public DateTime? KitExpiryDate
        {
            get
            {
                return this.kitExpiryDate;
            }

            set
            {
                // Lifted comparison: null to null is no change, and null to a date notifies. The
                // time part counts, so the same day with a different time still notifies.
                if (this.kitExpiryDate != value)
                {
                    this.kitExpiryDate = value;
                    base.OnPropertyChanged(PropertyNameConstants.KitExpiryDate);
                }
            }
        }

        /// <summary>
        /// Gets SocketExceptionList
        /// </summary>
        public List<SocketError> SocketExceptionList
        {
            // Get-only: the list instance is fixed for the object's life. Adding or removing
            // entries raises no notification.
            get
            {
                return this.socketExceptionList;
            }
        }

        /// <summary>
        /// Gets ServiceTaskInfoList
        /// </summary>
        public List<ServiceTaskInfo> ServiceTaskInfoList
        {
            // Same as SocketExceptionList: fixed instance, and content changes are not notified.
            get
            {
                return this.serviceTaskInfoList;
            }
        }

        /// <summary>
        /// Gets or sets if the HEPA filter is on.
        /// </summary>
        public bool IsHEPAFilterOn
        {
            get
            {
                return this.isHEPAFilterOn;
            }

            set
            {
                if (this.isHEPAFilterOn != value)
                {
                    this.isHEPAFilterOn = value;
                    this.OnPropertyChanged(PropertyNameConstants.IsHEPAFilterOn);
                }
            }
        }

        /// <summary>
        ///  Gets or sets if the top elute is selected.
        /// </summary>
        public bool IsTopElute
        {
            get
            {
                return this.isTopElute;
            }

            set
            {
                // Kept apart from AdvancedOptions.IsTopElute. Nothing in this class copies one
                // value to the other.
                if (this.isTopElute != value)
                {
                    this.isTopElute = value;
                    this.OnPropertyChanged(PropertyNameConstants.IsTopElute);
                }
            }
        }
        #endregion
    }
}
