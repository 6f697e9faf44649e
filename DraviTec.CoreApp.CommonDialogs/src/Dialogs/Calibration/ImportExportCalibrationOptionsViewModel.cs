namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;

    using Unity; using Unity.Lifetime; using Unity.Resolution;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using System;

    /// <summary>
    /// Drives three chained check boxes. Volume gates instrument, and instrument gates labware. The
    /// view model is valid only while volume calibration is selected.
    /// </summary>
    public class ImportExportCalibrationOptionsViewModel : ViewModelBase, IImportExportCalibrationOptionsViewModel
    {
        /// <summary>
        /// The is view model valid
        /// </summary>
        private bool isViewModelValid;

        /// <summary>
        /// The instrument calibration
        /// </summary>
        private bool instrumentCalibration;

        /// <summary>
        /// The labware calibration
        /// </summary>
        private bool labwareCalibration;

        /// <summary>
        /// The is labware calibration enabled
        /// </summary>
        private bool isLabwareCalibrationEnabled;

        /// <summary>
        /// The is instrument calibration enabled
        /// </summary>
        private bool isInstrumentCalibrationEnabled;

        /// <summary>
        /// The selected path
        /// </summary>
        private string selectedPath;

        /// <summary>
        /// The selected filter entry
        /// </summary>
        private string selectedFilterEntry;

        /// <summary>
        /// The volume calibration
        /// </summary>
        private bool volumeCalibration;

        /// <summary>
        /// The available calibration text
        /// </summary>
        private string availableCalibrationText;


        /// <summary>
        /// Initializes a new instance of the <see cref="ImportExportCalibrationOptionsViewModel" /> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ImportExportCalibrationOptionsViewModel(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_ImportExportCalibrationOptions_ViewModel_DisplayName_lbl;
            // Starts invalid because volume calibration starts unchecked. Only
            // VolumeCalibrationChanged updates validity later.
            this.isViewModelValid = false;
        }

        /// <summary>
        /// Called when [prepare].
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // The InstrumentType key must be present. A missing key returns null, and the Equals
            // call below then throws.
            string instrumentType = ConfigurationManager.AppSettings["InstrumentType"];
            // The setting is compared ordinally and case-sensitively with the enum member name.
            // Any other text, whatever its case, selects the QCHT label.
            if (instrumentType.Equals(Convert.ToString(InstrumentType.DraviTec, System.Globalization.CultureInfo.CurrentCulture)))
            {
                this.AvailableCalibrationText = CoreApp.CommonDialogs.Resources.Labels.FileDialog_LabwareSubItem_lbl;
            }
            else
            {
                this.AvailableCalibrationText = CoreApp.CommonDialogs.Resources.Labels.FileDialog_LabwareSubItem_QCHT_lbl;
            }
        }

        /// <summary>
        /// Called when [activate].
        /// </summary>
        protected override void OnActivate()
        {
            // Need to call the OnActivate of the base class to ensure that the base class behaves correctly
            base.OnActivate();
        }

        /// <summary>
        /// Called when [deactivate].
        /// </summary>
        protected override void OnDeactivate()
        {
            // Need to call the OnDeactivate of the base class to ensure that the base class behaves correctly
            base.OnDeactivate();
        }

        /// <summary>
        /// Called when [release].
        /// </summary>
        protected override void OnRelease()
        {
            // Need to call the OnRelease of the base class to ensure that the base class behaves correctly
            base.OnRelease();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is view model valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is view model valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsViewModelValid
        {
            get { return this.isViewModelValid; }
            set
            {
                // Setters raise PropertyChanged only on a real change. This also turns the
                // repeated writes in the cascade methods into no-ops.
                if (this.isViewModelValid != value)
                {
                    this.isViewModelValid = value;
                    this.OnPropertyChanged("IsViewModelValid");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected path.
        /// </summary>
        /// <value>The selected path.</value>
        public string SelectedPath
        {
            get { return this.selectedPath; }
            set
            {
                if (this.selectedPath != value)
                {
                    this.selectedPath = value;
                    this.OnPropertyChanged("SelectedPath");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected filter entry.
        /// </summary>
        /// <value>The selected filter entry.</value>
        public string SelectedFilterEntry
        {
            get { return this.selectedFilterEntry; }
            set
            {
                if (this.selectedFilterEntry != value)
                {
                    this.selectedFilterEntry = value;
                    this.OnPropertyChanged("SelectedFilterEntry");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [volume calibration].
        /// </summary>
        /// <value><c>true</c> if [volume calibration]; otherwise, <c>false</c>.</value>
        public bool VolumeCalibration
        {
            get
            {
                return this.volumeCalibration;
            }

            set
            {
                if (this.volumeCalibration != value)
                {
                    this.volumeCalibration = value;
                    this.OnPropertyChanged("VolumeCalibration");
                    // The cascade runs after the new value is stored, because
                    // VolumeCalibrationChanged reads it.
                    this.VolumeCalibrationChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is instrument calibration.
        /// </summary>
        /// <value><c>true</c> if this instance is instrument calibration; otherwise, <c>false</c>.</value>
        public bool InstrumentCalibration
        {
            get { return this.instrumentCalibration; }
            set
            {
                if (this.instrumentCalibration != value)
                {
                    this.instrumentCalibration = value;
                    this.OnPropertyChanged("InstrumentCalibration");
                    // Runs after the field is stored, because InstrumentCalibrationChanged reads
                    // the property.
                    this.InstrumentCalibrationChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is labware calibration.
        /// </summary>
        /// <value><c>true</c> if this instance is labware calibration; otherwise, <c>false</c>.</value>
        public bool LabwareCalibration
        {
            get { return this.labwareCalibration; }
            set
            {
                if (this.labwareCalibration != value)
                {
                    this.labwareCalibration = value;
                    this.OnPropertyChanged("LabwareCalibration");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is labware calibration enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is labware calibration enabled; otherwise, <c>false</c>.</value>
        public bool IsLabwareCalibrationEnabled
        {
            get { return this.isLabwareCalibrationEnabled; }
            set
            {
                if (this.isLabwareCalibrationEnabled != value)
                {
                    this.isLabwareCalibrationEnabled = value;
                    this.OnPropertyChanged("IsLabwareCalibrationEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is instrument calibration enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is instrument calibration enabled; otherwise, <c>false</c>.</value>
        public bool IsInstrumentCalibrationEnabled
        {
            get { return this.isInstrumentCalibrationEnabled; }
            set
            {
                if (this.isInstrumentCalibrationEnabled != value)
                {
                    this.isInstrumentCalibrationEnabled = value;
                    this.OnPropertyChanged("IsInstrumentCalibrationEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the available calibration text.
        /// </summary>
        /// <value>The available calibration text.</value>
        public string AvailableCalibrationText
        {
            get { return this.availableCalibrationText; }
            set
            {
                if (this.availableCalibrationText != value)
                {
                    this.availableCalibrationText = value;
                    this.OnPropertyChanged("AvailableCalibrationText");
                }
            }
        }

        /// <summary>
        /// Determines whether [is instrument calibration checked].
        /// </summary>
        private void InstrumentCalibrationChanged()
        {
            // Labware can be picked only while instrument calibration is checked.
            if (this.InstrumentCalibration)
            {
                this.IsLabwareCalibrationEnabled = true;
            }
            else
            {
                // The selection is cleared before disabling, so no labware choice stays set behind
                // a disabled box.
                this.LabwareCalibration = false;
                this.IsLabwareCalibrationEnabled = false;
            }
        }

        /// <summary>
        /// Determines whether [is volume calibration checked].
        /// </summary>
        private void VolumeCalibrationChanged()
        {
            if (this.volumeCalibration)
            {
                // Checking volume enables only the instrument box. Labware stays disabled until
                // instrument is checked again.
                this.IsInstrumentCalibrationEnabled = true;
            }
            else
            {
                // Unchecking volume clears the whole chain. Setting InstrumentCalibration to false
                // also runs InstrumentCalibrationChanged, which clears labware again; the second
                // writes change nothing.
                this.IsInstrumentCalibrationEnabled = false;
                this.IsLabwareCalibrationEnabled = false;
                this.InstrumentCalibration = false;
                this.LabwareCalibration = false;
            }

            // Validity follows volume alone. For example, volume on with instrument off is valid,
            // and volume off is invalid whatever else is set.
            this.IsViewModelValid = this.VolumeCalibration;
        }

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Reevaluates the commands can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
    }
}
