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

    using LabwareTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.LabwareTO;
    using PlateSelectionTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.PlateSelectionTO;

    /// <summary>
    /// The members the plate selection view model's pieces use that none of them declares.
    /// Several names read the same state (the plate selection, the event aggregator, the
    /// proxy): each reads the one field its pieces declare.
    /// </summary>
    public partial class PlateSelectionViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlateSelectionViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container of the plug-in.</param>
        public PlateSelectionViewModel(IUnityContainer container)
            : base(container)
        {
            this.eventAggregator = container.Resolve<IEventAggregator>();

            // The entries the plate lists offer besides the library's plates, each named by the
            // text it shows: the input plate while none is chosen (the empty 96 well plate, put
            // back when adding a plate is cancelled), the entry that adds other labware through
            // the labware browser (the last entry of both lists: the input list's empty plate,
            // the output list's QIAPure option; the view hands either to the browser, as it has
            // no labware id), the output plate while none is chosen (put back likewise); and an
            // empty default-labware entry (a kit's default plate is selected as the library's
            // plate it names).
            this.addingPlateInput = this.empty96WellPlate = this.emptyInputPlate = new LabwareTO { LabwareName = Labels.PlateSelection_SelectInputPlate_lbl, DisplayName = Labels.PlateSelection_SelectInputPlate_lbl };
            this.addingAdapterInput = this.emptyPlate = this.qiaPureSample = new LabwareTO { LabwareName = Labels.PlateSelection_SelectOtherLabware_lbl, DisplayName = Labels.PlateSelection_SelectOtherLabware_lbl };
            this.addingPlateOutput = this.emptyOutputPlate = new LabwareTO { LabwareName = Labels.PlateSelection_SelectOutputPlate_lbl, DisplayName = Labels.PlateSelection_SelectOutputPlate_lbl };
            this.defaultInputSelection = new LabwareTO();

            this.CreateLocalCommands();
        }

        private IEventAggregator _eventAggregator
        {
            get { return this.eventAggregator; }
        }

        private PlateSelectionTO _internalTransferObject
        {
            get { return this.plateSelectionTO; }
        }

        private PlateSelectionTO _currentPlateSelectionTO
        {
            get { return this.plateSelectionTO; }
        }

        private ICoreEngineLabwareManagementProxy _coreEngineLabwareManagementProxy
        {
            get { return this.proxy; }
            set { this.proxy = value; }
        }

        private PlateSelectionTO LoadedPlateSelectionTO
        {
            get { return this.Controller.LoadedPlateSelectionTO; }
            set { this.Controller.LoadedPlateSelectionTO = value; }
        }

        private IList<Plate> labwaresFromService
        {
            get { return this.listOfPlates; }
            set { this.listOfPlates = value; }
        }

        private LabwareManagerFilterOption ScenarioNameForLabware
        {
            get { return this.plateFilterOption; }
        }

        /// <summary>
        /// The plates added from rack files, offered again whenever the plate lists are rebuilt.
        /// </summary>
        private List<LabwareTO> defaultPlates
        {
            get { return this.addedInputLabwares; }
        }

        /// <summary>
        /// Holds the samples while the plate lists are rebuilt.
        /// </summary>
        private List<SampleTO> SampleList = new List<SampleTO>();

        private PlateSelectionTO _oldPlateSelectionTO;
        private List<LabwareTO> addedInputLabwares = new List<LabwareTO>();
        private List<LabwareTO> addedOutputLabwares = new List<LabwareTO>();
        private LabwareTO empty96WellPlate;
        private LabwareTO emptyPlate;
        private LabwareTO emptyInputPlate;
        private LabwareTO emptyOutputPlate;
        private LabwareTO addingPlateInput;
        private LabwareTO addingAdapterInput;
        private LabwareTO addingPlateOutput;
        private LabwareTO qiaPureSample;
        private LabwareTO defaultInputSelection;

        /// <summary>
        /// The default-labware entry, as the scan-in and the undo of the plate selection name it.
        /// </summary>
        private LabwareTO _defaultInputPlateLabwareTO
        {
            get { return this.defaultInputSelection; }
        }

        private bool isClearSamplesEnabled;
        private bool isNewOutputPlateSelected;
        private bool isPlateSelectionTOPropertyChangedEventSubscribed;
        private bool isInputPlateChanged;
        private bool _isUndoInProcess;

        private bool IsLicenseDependentPopulationDone { get; set; }

        private bool IsInValidationLoad { get; set; }
    }
}
