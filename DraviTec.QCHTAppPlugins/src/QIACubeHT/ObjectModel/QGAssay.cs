namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using System;
    using System.Collections.Generic;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
    using Reaction_QgAssay = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.Reaction;
    using DraviTecCalibration = DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using DraviTec.CoreApp.ObjectModel.DataType;

    /// <summary>
    /// Represents QIAcube HT assay object model
    /// </summary>
    [Serializable]
    public class QGAssay : AssayBase
    {
        #region Fields

        /// <summary>
        /// The name associated with the DraviTec Assay.
        /// </summary>
        private string name;

        /// <summary>
        /// Holds list of reactions for the assay.
        /// </summary>
        private RalsatraObservableList<Reaction_QgAssay> reactionList;

        /// <summary>
        /// Holds the list of sample details.
        /// </summary>
        private RalsatraObservableList<Sample> sampleList;

        /// <summary>
        /// Holds the list of samples which were not part of assay execution
        /// </summary>
        private RalsatraObservableList<Sample> blockedSampleList;

        /// <summary>
        /// Holds list of volume calibrated values for the instrument used in assay.
        /// </summary>
        private IRalsatraObservableList<DraviTecCalibration.VolumeCalibrationValue> volumeCalibrationList;

        /// <summary>
        /// Indicates the user specified pause
        /// </summary>
        private List<PauseDuringRun> pauseExceptions;

        /// <summary>
        /// UpdatedOn date of the volume calibration value selected for assay.
        /// </summary>
        private DateTime? volumeCalibrationUpdatedOn;

        /// <summary>
        /// QIAcube HT KitConfiguration instance for the configuration(Kit).
        /// </summary>
        private KitConfiguration kitConfiguration;

        /// <summary>
        /// The Worktable setup
        /// </summary>
        private DraviTec.Common.ObjectModel.Worktable.WorktableSetup worktableSetup;

        /// <summary>
        /// The waste bottle
        /// </summary>
        private DraviTec.Common.ObjectModel.Worktable.WasteBottle wasteBottle;

        /// <summary>
        /// The waste bottle status
        /// </summary>
        private DraviTec.CoreApp.ObjectModel.DataType.WasteBottleStatus wasteStatus;

        /// <summary>
        /// Tip-Chute status confirmation
        /// </summary>
        private bool tipChuteStatus;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="QGAssay"/> class.
        /// </summary>
        public QGAssay()
            : base()
        {
            // All lists are created here and their properties have no setters. Callers can rely on
            // them never being null and must change contents in place.
            this.reactionList = new RalsatraObservableList<Reaction_QgAssay>();
            this.sampleList = new RalsatraObservableList<Sample>();
            this.blockedSampleList = new RalsatraObservableList<Sample>();
            this.volumeCalibrationList = new RalsatraObservableList<DraviTecCalibration.VolumeCalibrationValue>();
            // A plain List<T>, unlike the other collections. Adding or removing pauses raises no
            // change notification, and insertion order is the order kept.
            this.pauseExceptions = new List<PauseDuringRun>();
            // A new experiment's worktable: empty sockets, which the worktable page looks up.
            this.worktableSetup = new DraviTec.Common.ObjectModel.Worktable.WorktableSetup();
        }

        #region properties
        /// <summary>
        /// Gets  list of volume calibrated values for the instrument used in assay.
        /// </summary>
        public IRalsatraObservableList<DraviTecCalibration.VolumeCalibrationValue> VolumeCalibrationList
        {
            get
            {
                return this.volumeCalibrationList;
            }
        }

        /// <summary>
        /// Gets the list of reactions for the assay.
        /// </summary>
        public RalsatraObservableList<Reaction_QgAssay> ReactionList
        {
            get
            {
                return this.reactionList;
            }
        }

        /// <summary>
        /// Gets or sets the Worktable setup
        /// </summary>
        /// <value>The Worktable setup</value>
        public DraviTec.Common.ObjectModel.Worktable.WorktableSetup WorktableSetup
        {
            // WorktableSetup, WasteBottle, WasteStatus and TipChuteStatus raise no property
            // change, so bindings do not see updates made through these setters.
            get { return this.worktableSetup; }
            set { this.worktableSetup = value; }
        }

        /// <summary>
        /// Gets or sets the waste bottle
        /// </summary>
        /// <value> The waste bottle </value>
        public DraviTec.Common.ObjectModel.Worktable.WasteBottle WasteBottle
        {
            get { return this.wasteBottle; }
            set { this.wasteBottle = value; }
        }

        /// <summary>
        /// Gets or sets the waste bottle status
        /// </summary>
        /// <value> The waste bottle status </value>
        public DraviTec.CoreApp.ObjectModel.DataType.WasteBottleStatus WasteStatus
        {
            // Holds whatever status was last assigned. It is not derived from WasteBottle.
            get { return this.wasteStatus; }
            set { this.wasteStatus = value; }
        }

        /// <summary>
        /// Confirmation of Tip-chute empty
        /// </summary>
        /// <value> The tip-chute status </value>
        public bool TipChuteStatus
        {
            // False by default, so a new assay starts with the tip-chute not confirmed empty.
            get { return this.tipChuteStatus; }
            set { this.tipChuteStatus = value; }
        }

        /// <summary>
        /// Gets  list of samples 
        /// </summary>
        public RalsatraObservableList<Sample> SampleList
        {
            get
            {
                // Samples here and in BlockedSampleList live in separate lists. Nothing in this
                // class stops one sample from being in both.
                return this.sampleList;
            }
        }

        /// <summary>
        /// Gets list of blocked samples (The sample which were not part of assay execution)
        /// </summary>
        public RalsatraObservableList<Sample> BlockedSampleList
        {
            get
            {
                return this.blockedSampleList;
            }
        }

        /// <summary>
        /// Gets the PauseDuringRun which has been set by the user.
        /// </summary>
        /// <value>The stacked PauseDuringRun added in order.</value>
        public List<PauseDuringRun> PauseExceptions
        {
            get
            {
                return this.pauseExceptions;
            }
        }

        /// <summary>
        /// Gets or sets the name associated with the QGAssay.
        /// </summary>
        /// <value>The name associated with the QGAssay.</value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Ordinal, case-sensitive comparison, so only a real change raises Name.
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UpdatedOn date of the volume calibration value selected for assay.
        /// </summary>
        public DateTime? VolumeCalibrationUpdatedOn
        {
            get
            {
                return this.volumeCalibrationUpdatedOn;
            }

            set
            {
                // Nullable comparison: a change from null to a date or from a date to null
                // notifies, while null to null does not. Two DateTime values compare by ticks, so
                // a difference in Kind alone does not notify.
                if (this.volumeCalibrationUpdatedOn != value)
                {
                    this.volumeCalibrationUpdatedOn = value;
                    this.OnPropertyChanged("VolumeCalibrationUpdatedOn");
                }
            }

        }

        /// <summary>
        /// Gets or sets the QIAcube HT KitConfiguration instance for the configuration(Kit).
        /// </summary>
        /// <value><KitConfiguration/> value.</value>
        public KitConfiguration KitConfiguration
        {
            get
            {
                return this.kitConfiguration;
            }

            set
            {
                // Reference comparison unless KitConfiguration overloads !=, so an equal but
                // distinct instance still notifies. Replacing it does not touch ReactionList,
                // SampleList or the other lists.
                if (this.kitConfiguration != value)
                {
                    this.kitConfiguration = value;
                    this.OnPropertyChanged("KitConfiguration");
                }
            }
        }
        #endregion
    }
}
