namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Undo.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

    /// <summary>
    /// The view model associated with <see cref="PlateSelectionView" />.
    /// </summary>
    /// <remarks>
    /// Code analysis has been suppressed for this class as it requires interaction with more classes than it is recommended by StyleCop
    /// </remarks>
    [HasSelfValidation]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",Justification = "CN : required for using rack service")]
    public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
    {
        #region Constants

        /// <summary>
        /// Defines the correct input file extension type.
        /// </summary>
        private const string VALID_DRAVITEC_INPUT_FILE_EXTENSION = "DraviTec";

        /// <summary>
        /// Defines the correct output file extension type.
        /// </summary>
        private const string VALID_QIACUBEHT_OUTPUT_FILE_EXTENSION = "QIAcubeHT";

        #endregion
        #region Fields

        /// <summary>
        /// Defines the plate selection TO object.
        /// </summary>
        private PlateSelectionTO plateSelectionTO;

        /// <summary>
        /// Defines the output file name
        /// </summary>
        private string outputFileName;

        /// <summary>
        /// Defines IsViewEnabled
        /// </summary>
        private bool isViewEnabled = false;

        /// <summary>
        /// Defines the input file name.
        /// </summary>
        private string inputFileName;

        /// <summary>
        /// Defines IsSamplesValid
        /// </summary>
        private bool isSamplesValid = false;

        /// <summary>
        /// Defines wether samples are given not needed to scan
        /// </summary>
        private bool isLoadedLabwareUnavailable = false;

        /// <summary>
        /// QIACubeHTController service object.
        /// </summary>
        private IQIACubeHTController controller;

        /// <summary>
        /// Defines the define sample command object.
        /// </summary>
        private RalsatraCommand defineSampleCommand;

        /// <summary>
        /// Defines the LoadInputSampleFile command object.
        /// </summary>
        private RalsatraCommand loadInputSampleFileCommand;

        /// <summary>
        /// Defines the LoadOutputFile command object.
        /// </summary>
        private RalsatraCommand loadOutputFileCommand;

        /// <summary>
        /// Defines the ScanInInputPlateFile command object.
        /// </summary>
        private RalsatraCommand scanInInputPlateFileCommand;

        /// <summary>
        /// New requirement for navigation
        /// </summary>
        private bool callUpdatePageEnability;

        /// <summary>
        /// Defines the list of input plates TO avaliable.
        /// </summary>
        private List<LabwareTO> inputListOfPlates;

        /// <summary>
        /// Defines the list of output plates TO avaliable
        /// </summary>
        private List<LabwareTO> outputListOfPlates;

        /// <summary>
        /// Input and Output plates filter option
        /// </summary>
        private LabwareManagerFilterOption plateFilterOption;

        /// <summary>
        /// Defines a list of plates 
        /// </summary>
        private IList<Plate> listOfPlates;

        /// <summary>
        /// Defines the get new sample collection after scan.
        /// </summary>
        private IRalsatraObservableList<SampleTO> newExternalSampleCollection;

        /// <summary>
        /// Defines backup Plate Selection TO object.
        /// </summary>
        private PlateSelectionTO backupPlateSelectionTO;

        #region Dependency Properties

        /// <summary>
        /// Defines the event aggregator.
        /// </summary>
        private IEventAggregator eventAggregator;

        #region Local variables, flags, counters etc

        /// <summary>
        /// Flag for making sure that the event is finished processed before triggering another.
        /// </summary>
        private bool doNotResetPlates = false;

        /// <summary>
        /// flag to check while setting plate selection due from the plate navigator change
        /// </summary>
        private bool plateNavigatorTransient = false;

        /// <summary>
        /// Flag to check when there is an output plate change and whether mixing definition is present.
        /// </summary>
        private bool isOutputPlateChanged = false;

        /// <summary>
        /// Flag to see if input plate selection is enabled.
        /// </summary>
        private bool isInputSelectionEnabled = false;

        /// <summary>
        /// Defines the ICoreEngineLabwareManagementProxy object.
        /// </summary>
        private ICoreEngineLabwareManagementProxy proxy = null;
        #endregion

        /// <summary>
        /// PCR setup tab max and min width
        /// </summary>
        private bool isTabResizeMinWidth;

        /// <summary>
        /// Variable to save input plate selection index value from combobox
        /// </summary>
        private LabwareTO selectedInputPlateIndexValue;

        /// <summary>
        /// Variable to save input plate selection from combobox
        /// </summary>
        private LabwareTO selectedInputPlate;

        /// <summary>
        /// Variable to save output plate selection from combobox
        /// </summary>
        private LabwareTO selectedOutputPlate;

        #endregion

        #region Commands

        /// <summary>
        /// Defines the ScanOutPlateFile command object.
        /// </summary>
        private RalsatraCommand scanOutPlateFileCommand;

        /// <summary>
        /// Defines the ScanIC command object
        /// </summary>
        private RalsatraCommand scanCommand;

        /// <summary>
        /// Defines the ShowSampleErrorsAndWarningsCommand command object.
        /// </summary>
        private RalsatraCommand showSampleErrorsAndWarningsCommand;

        #endregion

        #endregion        

        #region Propertie

        /// <summary>
        /// Gets or sets a value indicating whether Output Plate is Changed.
        /// </summary>
        public bool IsOutputPlateChanged
        {
            get
            {
                return this.isOutputPlateChanged;
            }

            set
            {
                // PropertyChanged is raised on every set, even when the value does not change.
                this.isOutputPlateChanged = value;
                this.OnPropertyChanged("IsOutputPlateChanged");
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the input plate selection is enabled.
        /// </summary>
        /// <value>True if the input plate selection is enabled, otherwise False.</value>
        public bool IsInputSelectionEnabled
        {
            get
            {
                return this.isInputSelectionEnabled;
            }

            set
            {
                // PropertyChanged is raised on every set, even when the value does not change.
                this.isInputSelectionEnabled = value;
                this.OnPropertyChanged("IsInputSelectionEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text fields in the entire pcr setup page are enabled or not.
        /// </summary>
        public bool IsViewEnabled
        {
            get
            {
                return this.isViewEnabled;
            }

            set
            {
                // Notification is raised only when the value actually changes.
                if (this.isViewEnabled != value)
                {
                    this.isViewEnabled = value;
                    this.OnPropertyChanged("IsViewEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the input file.
        /// </summary>
        /// <value>The name of the input file.</value>
        public string InputFileName
        {
            get
            {
                return this.inputFileName;
            }

            set
            {
                if (this.inputFileName != value)
                {
                    this.inputFileName = value;
                    this.OnPropertyChanged("InputFileName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the output file.
        /// </summary>
        /// <value>The name of the output file.</value>
        public string OutputFileName
        {
            get
            {
                return this.outputFileName;
            }

            set
            {
                if (this.outputFileName != value)
                {
                    this.outputFileName = value;
                    this.OnPropertyChanged("OutputFileName");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SampleCollection Validation is Valid.
        /// </summary>
        /// <value>True if SampleCollection Validation is Valid, otherwise False.</value>
        public bool IsSamplesValid
        {
            get
            {
                return this.isSamplesValid;
            }

            set
            {
                if (this.isSamplesValid != value)
                {
                    this.isSamplesValid = value;
                    this.OnPropertyChanged("IsSamplesValid");
                }
            }
        }

        #region New Props

        /// <summary>
        /// Gets or sets a value indicating whether to call update page enability.
        /// </summary>
        public bool CallUpdatePageEnability
        {
            get
            {
                return this.callUpdatePageEnability;
            }

            set
            {
                // PropertyChanged is raised on every set, even when the value does not change.
                this.callUpdatePageEnability = value;
                this.OnPropertyChanged("CallUpdatePageEnability");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating IsLoadedLabwareUnavailable
        /// </summary>
        public bool IsLoadedLabwareUnavailable
        {
            get
            {
                return this.isLoadedLabwareUnavailable;
            }

            set
            {
                if (this.isLoadedLabwareUnavailable != value)
                {
                    this.isLoadedLabwareUnavailable = value;
                    this.OnPropertyChanged("IsLoadedLabwareUnavailable");
                }
            }
        }

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        public IQIACubeHTController Controller
        {
            get
            {
                return this.controller;
            }

            set
            {
                // No change notification is raised, so bindings do not see a replaced controller.
                this.controller = value;
            }
        }

        #region Command RelayCommands

        /// <summary>
        /// Gets the DefineSampleCommand.
        /// </summary>
        /// <value>The DefineSampleCommand.</value>
        public RalsatraCommand DefineSampleCommand
        {
            get
            {
                return this.defineSampleCommand;
            }

            private set
            {
                this.defineSampleCommand = value;
            }
        }

        /// <summary>
        /// Gets the LoadInputSampleFileCommand.
        /// </summary>
        /// <value>The LoadInputSampleFileCommand.</value>
        public RalsatraCommand LoadInputSampleFileCommand
        {
            get
            {
                return this.loadInputSampleFileCommand;
            }

            private set
            {
                this.loadInputSampleFileCommand = value;
            }
        }

        /// <summary>
        /// Gets the LoadOutputFileCommand.
        /// </summary>
        /// <value>The LoadOutputFileCommand.</value>
        public RalsatraCommand LoadOutputFileCommand
        {
            get
            {
                return this.loadOutputFileCommand;
            }

            private set
            {
                this.loadOutputFileCommand = value;
            }
        }

        /// <summary>
        /// Gets the ScanInInputPlateFileCommand.
        /// </summary>
        /// <value>The ScanInInputPlateFileCommand.</value>
        public RalsatraCommand ScanInInputPlateFileCommand
        {
            get
            {
                return this.scanInInputPlateFileCommand;
            }

            private set
            {
                this.scanInInputPlateFileCommand = value;
            }
        }

        #endregion
        #endregion
        #endregion

    #region View Model Base Methods

    /// <summary>
    /// This method executes a certain task when the view has been fully initialized
    /// </summary>
    /// <remarks>
    /// This override is needed for the explicit update of the UI and the navigation. Please call the base class first
    /// </remarks>
    protected override void OnPrepare()
    {
        // The base preparation runs first, before anything here reads the controller.
        base.OnPrepare();

        // A loaded selection is taken only when the controller has one. Otherwise PlateSelectionTO
        // stays as it is, and OnActivate loads it when it is still null.
        if (this.Controller.LoadedPlateSelectionTO != null)
        {
            this.PlateSelectionTO = this.Controller.LoadedPlateSelectionTO.DeepCloneWithoutPersistenceInformation();
        }

        // The undo events are subscribed once per preparation and unsubscribed in OnRelease. They
        // stay attached across deactivation, so a deactivated page still gets undo start and end
        // notifications.
        this.eventAggregator.GetEvent<StartUndoEvent>().Subscribe(this.OnUndoStart);
        this.eventAggregator.GetEvent<EndUndoEvent>().Subscribe(this.OnUndoEnd);
    }

        /// <summary>
        /// This method executes when activating view.
        /// </summary>
        protected override void OnActivate()
        {
            // The wait cursor covers the whole activation, including file and sample loading.
            // Leaving the using block restores it, also when an exception escapes.
            using (new WaitCursorBlock())
            {
                base.OnActivate();
                // The selection is reloaded only on first activation or when the controller asks
                // for a refresh. Other activations keep the page's current selection and edits.
                if (this.PlateSelectionTO == null || this.Controller.RefreshPlateSelection)
                {
                    if (this.Controller.LoadedPlateSelectionTO != null)
                    {
                        this.PlateSelectionTO = this.Controller.LoadedPlateSelectionTO.DeepCloneWithoutPersistenceInformation();
                    }
                    else
                    {
                        // With no loaded selection, the controller's saved selection is used
                        // instead.
                        this.PlateSelectionTO = this.Controller.LoadPlateSelection().DeepCloneWithoutPersistenceInformation();
                    }

                    // Loading sample files to grids
                    if (this.PlateSelectionTO.SelectedInputPlate != null && this.PlateSelectionTO.SelectedInputPlate.LabwareName != null)
                    {
                        // The sample list is cleared before the add, so the input plate's samples
                        // replace the earlier list instead of being appended. This happens only
                        // when an input plate with a name is selected.
                        this.plateSelectionTO.SampleList.Clear();
                        this.plateSelectionTO.SampleList.AddRange(this.Controller.LoadSampleTOList(this.PlateSelectionTO.SelectedInputPlate));
                    }

                    // Clearing the flag makes the next activation skip the reload unless the
                    // controller sets it again.
                    this.Controller.RefreshPlateSelection = false;
                }

                // With no selected input plate, IsInputSelectionEnabled keeps whatever value it
                // had before.
                if (this.PlateSelectionTO.SelectedInputPlate != null)
                {
                    // Input selection is locked when the controller uses default input labware or
                    // the saved selection disables the input plate type.
                    if (this.Controller.IsDefaultInputLabware || !this.PlateSelectionTO.IsInputPlateTypeEnabled)
                    {
                        this.IsInputSelectionEnabled = false;
                    }
                    else
                    {
                        this.IsInputSelectionEnabled = true;
                    }
                }

                // The output plate counts as unset in three cases: it is null, it has no id, or
                // its name equals the placeholder label shown to the user.
                if (this.PlateSelectionTO.SelectedOutputPlate == null || this.PlateSelectionTO.SelectedOutputPlate.LabwareId == null
                    || this.PlateSelectionTO.SelectedOutputPlate.LabwareName == Labels.PlateSelection_SelectOutputPlate_lbl)
                {
                    this.Controller.PopulateDefaultOutputPlate(this.PlateSelectionTO);
                    if (this.PlateSelectionTO.SelectedOutputPlate != null)
                    {
                        // The selected plate is added at the top of OutputPlate when no entry has its
                        // name. That guarantees the name lookup that follows finds a match. The lookup
                        // then makes SelectedOutputPlate the first list entry with that name, which
                        // may be a different instance from the one selected before.
                        if (!this.PlateSelectionTO.OutputPlate.Any(p => p.LabwareName == this.PlateSelectionTO.SelectedOutputPlate.LabwareName))
                        {
                            this.PlateSelectionTO.OutputPlate.Insert(0, this.PlateSelectionTO.SelectedOutputPlate);
                        }

                        // Populate previous selected labware
                        this.PlateSelectionTO.SelectedOutputPlate = this.PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == this.PlateSelectionTO.SelectedOutputPlate.LabwareName).First();
                    }
                }

                // This is checked after defaulting. If there is still no named output plate, the
                // error is logged and shown, but activation goes on with the rest of the setup.
                if (this.plateSelectionTO.SelectedOutputPlate == null || this.plateSelectionTO.SelectedOutputPlate.LabwareName == null)
                {
                    IErrorDialogViewModel dlg = this.Container.Resolve<IErrorDialogViewModel>();
                    this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.TechnicalExceptions, new RalsatraMessage(ErrorMessages.MessageKeys.PlateFileNotFound));

                    dlg.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.PlateFileNotFound), Resources.Messages.Error);
                }

                // Each activation starts with an empty collection for samples obtained after a
                // scan.
                this.newExternalSampleCollection = new RalsatraObservableList<SampleTO>();

                // Each activation builds a new filter, so no filter values carry over from an
                // earlier activation.
                this.plateFilterOption = new LabwareManagerFilterOption();

                //// Filter plate based on labware SampleInput type
                this.plateFilterOption.CategoryId = -1;
                this.plateFilterOption.ManufacturerId = -1;
                this.plateFilterOption.SocketName = "";
                this.plateFilterOption.InstrumentId = -1;

                // The backup is taken after loading and output-plate defaulting but before
                // PopulatePlates. It holds the selection as it stood when the page was activated.
                this.backupPlateSelectionTO = this.PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
                //Subscribe for CoreEngineStatusCheckEvent to be notified when connection check is done
                this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.ResetPlates);

                // The property-change handler is detached while PopulatePlates runs and attached
                // again right after. Detaching first also keeps it from being attached twice
                // across activations.
                this.UnSubscribePlateSelectionTOPropertyChangedEvent();
                // Cleared on every activation so a value left over from an earlier activation does
                // not carry into this one.
                this.doNotResetPlates = false;

                RalsatraMessage qMsg = new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, base.DisplayName);
                this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.TechnicalExceptions, qMsg);
                this.PopulatePlates();
                this.SubscribePlateSelectionTOPropertyChangedEvent();
                // These are set last, once the selection and the plate lists are in place.
                this.Controller.IsPageUpdatingRequired = true;
                this.Controller.ActivateUndoManager();
            }
        }

        /// <summary>
        /// This method executes when deactivate the view.
        /// </summary>
        protected override void OnDeactivate()
        {
            // Deactivation detaches the property-change and engine status handlers attached in
            // OnActivate. The undo handlers stay attached until OnRelease.
            base.OnDeactivate();
            this.UnSubscribePlateSelectionTOPropertyChangedEvent();
            // This pairs with the subscription in OnActivate, so each activation adds the status
            // handler once.
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.ResetPlates);

            RalsatraMessage qMsg = new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, base.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.TechnicalExceptions, qMsg);
        }

        /// <summary>
        /// This method executes when releasing the view.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            // This pairs with the subscriptions made in OnPrepare.
            this.eventAggregator.GetEvent<StartUndoEvent>().Unsubscribe(this.OnUndoStart);
            this.eventAggregator.GetEvent<EndUndoEvent>().Unsubscribe(this.OnUndoEnd);
        }
        #endregion
    }
}
