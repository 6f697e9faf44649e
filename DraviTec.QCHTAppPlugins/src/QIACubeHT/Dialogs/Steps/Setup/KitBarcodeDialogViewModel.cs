using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using System;
using System.Linq;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.CoreApp.Infrastructure.Services;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using Microsoft.Practices.Composite.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using DraviTec.CoreApp.Infrastructure.Undo;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.Theme.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    public class KitBarcodeDialogViewModel : Ralsatra.ApplicationFramework.Presentation.MVVM.ModalDialogViewModelBase, IKitBarcodeDialogViewModel
    {
        #region Fields

        /// <summary>
        /// Displays the error message collections of the ScanKitBarcodeTO, in case of
        /// validation error.
        /// </summary>
        private readonly RalsatraObservableCollection<MessageItem> _validationErrorMessages;

        /// <summary>
        /// Case of count errors.
        /// </summary>
        private int _errors;

        /// <summary>
        /// Flag that indicates if the barcode is valid or not.
        /// </summary>
        private bool _isBarcodeValid;

        /// <summary>
        /// Variable to access methods from QIACubeHTBarcodeValidationService
        /// </summary>
        private IBarcodeValidationService _IBarcodeValidationService;

        /// <summary>
        /// Local field for DialogHeader.
        /// </summary>
        private string _dialogHeader;

        /// <summary>
        /// Local field for ScanKitBarcodeTO
        /// </summary>
        private KitBarcodeTO _ScanKitBarcodeTO;

        /// <summary>
        /// Clone of ScanKitBarcodeTO
        /// </summary>
        private KitBarcodeTO _cloneScanKitBarcodeTO;

        /// <summary>
        /// This phase plugin needs IQIACubeHTController for getting the
        /// IScanKitBarcodeTO object
        /// </summary>
        private IQIACubeHTController _QIACubeHTController;

        /// <summary>
        /// This variable is used to hold is undo manager instance.
        /// </summary>
        private IUndoManager _undoManager;

        /// <summary>
        /// This variable is used to hold Event Aggregator instance.
        /// </summary>
        private IEventAggregator _eventAggregator;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KitBarcodeDialogViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="dispatcher">The component dispatcher.</param>
        /// <param name="undoManager">The undo manager.</param>
        /// <param name="globalVariableService">The global variable service.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="componentDispatcher">The component dispatcher.</param>
        /// <param name="qiaCubeHTController">QIACubeHTController instance.</param>
        public KitBarcodeDialogViewModel(IUnityContainer container,
            IDispatcher dispatcher, IUndoManager undoManager,
            IGlobalVariableService globalVariableService,
            IEventAggregator eventAggregator,
            IComponentDispatcher componentDispatcher,
            IQIACubeHTController qiaCubeHTController)
            : base(container, dispatcher, componentDispatcher)
        {
            CreateLocalCommands();

            _undoManager = undoManager;

            globalVariableService.ActiveUndoManager = undoManager;

            _eventAggregator = eventAggregator;
            _validationErrorMessages = new RalsatraObservableCollection<MessageItem>();

            _QIACubeHTController = qiaCubeHTController;

            //Initializes the ScanKitBarcodeTO
            _ScanKitBarcodeTO = new KitBarcodeTO();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shows the dialog as modal.
        /// </summary>
        /// <returns></returns>
        public MessageBoxResult ShowDialog()
        {
            return ShowModal();
        }

        /// <summary>
        /// Override the OnCloseCommandExecute to close the dialog.
        /// Should be overridden by derived classes.
        /// </summary>
        /// <param name="result">The result of CommandParameter.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();

            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInteraction,
            new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.Cancel_btn));
        }

        /// <summary>
        /// Override the OnCloseCommandCanExecute to prepare for closing the dialog.
        /// Should be overridden by derived classes.
        /// </summary>
        /// <param name="result">The result of CommandParameter.</param>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        /// <summary>
        /// Check if a validation should take place.
        /// </summary>
        /// <returns>
        /// True, if validation should be performed, otherwise false.
        /// </returns>
        protected override bool IsValidationActive()
        {
            return true;
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();

            if (ScanKitBarcodeTO != null)
            {
                ScanKitBarcodeTO.PropertyChanged += ScanKitBarcodeTO_PropertyChanged;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInteraction,
                new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, DisplayName));
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInteraction,
                 new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, DisplayName));
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            if (ScanKitBarcodeTO != null)
            {
                ScanKitBarcodeTO.PropertyChanged -= ScanKitBarcodeTO_PropertyChanged;
            }
        }

        /// <summary>
        /// Gets the DialogHeader method.
        /// </summary>
        public string DialogHeader
        {
            get
            {
                return _dialogHeader;
            }
        }

        /// <summary>
        /// Gets or sets thge ScanKitBarcodeTO property
        /// </summary>
        public KitBarcodeTO ScanKitBarcodeTO
        {
            get
            {
                return _ScanKitBarcodeTO;
            }

            set
            {
                if (_ScanKitBarcodeTO != value)
                {                                        
                    if (_ScanKitBarcodeTO != null)
                    {
                        ScanKitBarcodeTO.PropertyChanged -= ScanKitBarcodeTO_PropertyChanged;
                    }

                    _ScanKitBarcodeTO = value;

                    OnPropertyChanged("ScanKitBarcodeTO");

                    CheckBarcode();

                    if (_ScanKitBarcodeTO != null)
                    {
                        ScanKitBarcodeTO.PropertyChanged += ScanKitBarcodeTO_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the ValidationResults
        /// </summary>
        public bool IsBarcodeValid
        {
            get
            {
                return _isBarcodeValid;
            }
            protected set
            {
                if (_isBarcodeValid != value)
                {
                    _isBarcodeValid = value;
                    OnPropertyChanged("IsBarcodeValid");

                    //Reevaluate apply command availability
                    ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>
        /// Gets all the messages which are created during the Validate process.
        /// </summary>
        /// <value></value>
        public RalsatraObservableCollection<MessageItem> ValidationErrorMessages
        {
            get
            {
                return _validationErrorMessages;
            }
        }

        /// <summary>
        /// Try to get Barcode based on the data entered manually.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ScanKitBarcodeTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //If the Barcode has been updated, in case of misread then 
            //barcode scan can be recalled.
            if (e.PropertyName == PropertyHelper.GetPropertyName<KitBarcodeTO>(x => x.KitBarcode))
            {
                //Try to get the manual scan process complete or initiate again, 
                //misread during the manual scan process.
                CheckBarcode();
            }
        }

        /// <summary>
        /// Undo Redo operation.
        /// </summary>
        public void UndoRedoCall()
        {
            //Because the object is scanned, Clone object also changed, so comparison fails            
            if (!ScanKitBarcodeTO.DeepEquals(_cloneScanKitBarcodeTO))
            {
                UndoItem<KitBarcodeTO> undoItem = new UndoItem<KitBarcodeTO>(ScanKitBarcodeTO,
                    _cloneScanKitBarcodeTO, "ScanKitBarcodeTO", Container);

                _undoManager.AddUndoItem(undoItem);
                _cloneScanKitBarcodeTO = this.ScanKitBarcodeTO.DeepClone();

                //Reevaluate apply command availability
                ReevaluateCommandsCanExecute();
            }            
        }

        /// <summary>
        /// Shows the dialog as modal.
        /// </summary>
        /// <param name="caption">Caption for the dialog.</param>
        /// <returns>
        /// result of the dialog
        /// </returns>
        public MessageBoxResult ShowDialog(string caption)
        {
            _IBarcodeValidationService = Container.Resolve<IBarcodeValidationService>();

            //Check the validation of Barcode read by the QIAcube HT
            CheckBarcode();                        

            _cloneScanKitBarcodeTO = this.ScanKitBarcodeTO.DeepClone();

            _dialogHeader = caption;

            return ShowModal();
        }

        /// <summary>
        /// Check for valid barcode.
        /// </summary>
        private void CheckBarcode()
        {
            if (ScanKitBarcodeTO != null)
            {
                _validationErrorMessages.Clear();
                _errors = 0;
                _isBarcodeValid = false;

                ValidationResults results = new ValidationResults();

                if (this._IBarcodeValidationService == null)
                {
                    this._IBarcodeValidationService = Container.Resolve<IBarcodeValidationService>();
                }

                ValidationResults kitBarcodeResult = this._IBarcodeValidationService.CheckBarcode(ScanKitBarcodeTO);

                if (kitBarcodeResult != null)
                {
                    results.AddAllResults(kitBarcodeResult);
                }

                if (!string.IsNullOrEmpty(ScanKitBarcodeTO.MaterialNo))
                {
                    kitBarcodeResult = new ValidationResults();

                    results.AddAllResults(kitBarcodeResult);
                }

                if (!string.IsNullOrEmpty(ScanKitBarcodeTO.LotNo))
                {
                    kitBarcodeResult = new ValidationResults();

                    results.AddAllResults(kitBarcodeResult);
                }

                _errors = results.Where(res => res.Tag == ConstantUtils.ERROR_CODE).Count() +
                    results.Where(res => res.Tag == ConstantUtils.WARNING_CODE).Count();

                if (ScanKitBarcodeTO.ExpiryDateAsDateTime == null)
                {
                    ScanKitBarcodeTO.ExpiryDate = string.Empty;
                }
                else
                {
                    ScanKitBarcodeTO.ExpiryDate = ScanKitBarcodeTO.ExpiryDateAsDateTime.Value.ToShortDateString();
                }

                ScanKitBarcodeTO.SetExternalValidationResult(this, _errors > 0 ? results : null);

                IsBarcodeValid = _errors == 0;

                OnPropertyChanged("IsBarcodeValid");
            }
        }

        /// <summary>
        /// Create ICommands for the class properties.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.ApplyCommand = new RalsatraCommand(this, this.OnApplyCommand, this.OnApplyCommandCanExecute);
        }

        /// <summary>
        /// Reevaluates the Commands CanExecute state.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            this.ApplyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets or sets the Apply command.
        /// </summary>
        public RalsatraCommand ApplyCommand { get; private set; }

        /// <summary>
        /// Called when Apply command is executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void OnApplyCommand(EmptyCommandArgument parameter)
        {
            if (this._isBarcodeValid)
            {
                this.CloseCommand.Execute(MessageBoxResult.OK);
            }
        }

        /// <summary>
        /// Check whether the Apply command is executable or not.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>True if the Apply command is executable.</returns>
        private bool OnApplyCommandCanExecute(EmptyCommandArgument parameter)
        {
            return this.IsBarcodeValid;
        }

        #endregion
    }
}
