/*
 * Drives the input plate step of the worktable dialog. On activation it asks the controller for
 * the input plate and sets the grid size from the highest well row and column. It then turns the
 * controller's worklist samples into well-control entries for display. The name and visibility
 * properties all read from the socket in Worktable that is flagged IsSelected. Worktable and
 * Controller must be assigned before activation or binding, because nearly every getter and the
 * activation path dereference them.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable {
    using CommonObjectModelCtrlSocket = DraviTec.Common.ObjectModel.Worktable;
    using DataContractCtrlPlateControl = DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using System;
    using System.Globalization;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using Resources = DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

    public class InputPlateViewModel : ViewModelBase, IInputPlateViewModel {

        /// <summary>
        /// Backing store for the Worktable property; every socket-based getter reads through it.
        /// </summary>
        private WorkTableTO _qCHTParameterCollection;
        private CommonObjectModelCtrlSocket.Plate _plate;
        private DataContractCtrlPlateControl.WellControlSummaryTO _inputList;
        private int _rows;
        private int _columns;
        private IQIACubeHTController _controller;

        /// <summary>
        /// Creates the local commands and sets the display name from the resource label.
        /// </summary>
        public InputPlateViewModel(Unity.IUnityContainer container)
            :
            base(container) {
            this.CreateLocalCommands();
            this.DisplayName = Resources.Labels.DisplayName_InputPlate_Worktable;

        }

        protected override void OnPrepare() {
            base.OnPrepare();
        }

        /// <summary>
        /// Actions performed when the ViewModel is activated ( is about to be displayed by the View )
        /// </summary>
        protected override void OnActivate() {
            // Order matters: Controller must already be set, and the plate must contain at least
            // one well, since Max throws on an empty sequence. For example, wells reaching row 8
            // and column 12 give RowShapesInput 8 and ColShapesInput 12.
            base.OnActivate();

            //Input plate file is imported and Converted to TO

            _inputList = new DataContractCtrlPlateControl.WellControlSummaryTO();
            _plate = this.Controller.LoadInputPlate();
            ColShapesInput = _plate.Wells.Select(well => well.Position.Column).Max();
            RowShapesInput = _plate.Wells.Select(well => well.Position.Row).Max();
            // Runs after the sizes are set, so the well list is rebuilt for the plate that was
            // just loaded.
            ConvertInputData();
        }

        protected override void OnRelease() {
            base.OnRelease();
        }

        #region Public Properties
        public string PlateName {
            get {
                // An adapter socket that holds plates yields the first plate name plus the adapter
                // name, e.g. "P1 , A1".
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.PlateTO != null && this.SelectedSocket.AdapterTO.PlateTO.Count > 0 && this.SelectedSocket.SocketType == CommonObjectModelCtrlSocket.SocketType.Adapter) {
                    return this.SelectedSocket.AdapterTO.PlateTO.Select(p => p.Name).FirstOrDefault() + " , "
                        + this.SelectedSocket.AdapterTO.Name;
                }

                // An adapter socket without plates but with a tube list falls back to the first
                // tube name plus the adapter name.
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.Tubes != null && this.SelectedSocket.SocketType == CommonObjectModelCtrlSocket.SocketType.Adapter) {
                    return this.SelectedSocket.AdapterTO.Tubes.Select(t => t.Name).FirstOrDefault() + " , "
                        + this.SelectedSocket.AdapterTO.Name;
                }

                // Any other socket uses the first plate name on the socket itself, or null if it
                // has none.
                return this.SelectedSocket.PlateTO.Select(l => l.Name).FirstOrDefault();
            }
        }

        public int RowShapesInput {
            get {
                return _rows;
            }
            set {
                // Change notification is raised only when the value really differs, so repeated
                // activations with the same shape trigger no extra rebinding.
                if (_rows != value) {
                    _rows = value;
                    OnPropertyChanged("RowShapesInput");
                }
            }
        }


        public int ColShapesInput {
            get {
                return _columns;
            }
            set {
                if (_columns != value) {
                    _columns = value;
                    OnPropertyChanged("ColShapesInput");
                }
            }
        }

        public bool IsVisibleInputLabware {
            get {
                // A null Labware, meaning no plate or tube names were found, also hides the
                // labware.
                if (string.IsNullOrEmpty(this.Labware)) {
                    return false;
                }
                else {
                    return true;
                }
            }
        }

        public bool IsVisibleInputAdapter {
            get {
                if (this.SelectedSocket.AdapterTO == null) {
                    return false;
                }
                else {
                    return true;
                }
            }
        }

        public DataContractCtrlPlateControl.WellControlSummaryTO InputSampleList {
            get {
                return _inputList;
            }

            set {
                // A null assignment is ignored, so the list keeps its previous value and no
                // notification is raised.
                if (value != null) {
                    _inputList = value;
                    OnPropertyChanged("InputSampleList");
                }
            }
        }

        public SocketTO SelectedSocket {
            get {
                // Returns the first socket with IsSelected set, or null if none is selected; the
                // getters that follow require a non-null result.
                return this.Worktable.Sockets.Where(c => c.IsSelected).FirstOrDefault();
            }
        }

        public RalsatraObservableList<PlateTO> InputPlateSource {
            get {
                // An adapter's plate list takes priority whenever it exists, even if it is empty,
                // and regardless of the socket type.
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.PlateTO != null) {
                    return this.SelectedSocket.AdapterTO.PlateTO;
                }
                return this.SelectedSocket.PlateTO;
            }
        }

        public string SelectedSocketName {
            get {
                // Only the first entry of SocketName is used; Enum.GetName returns null when that
                // value is not a defined member.
                return Enum.GetName(typeof(DraviTec.Common.ObjectModel.Worktable.SocketName),
                    this.SelectedSocket.SocketName.FirstOrDefault());
            }
        }

        public string Labware {
            get {
                // Uses the same precedence as PlateName, but without the ", adapter" suffix.
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.PlateTO != null && this.SelectedSocket.AdapterTO.PlateTO.Count > 0 && this.SelectedSocket.SocketType == CommonObjectModelCtrlSocket.SocketType.Adapter) {
                    return this.SelectedSocket.AdapterTO.PlateTO.Select(p => p.Name).FirstOrDefault();
                }

                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.Tubes != null && this.SelectedSocket.SocketType == CommonObjectModelCtrlSocket.SocketType.Adapter) {
                    return this.SelectedSocket.AdapterTO.Tubes.Select(t => t.Name).FirstOrDefault();
                }

                return this.SelectedSocket.PlateTO.Select(l => l.Name).FirstOrDefault();
            }
        }

        public string Adapter {
            get {
                // The adapter's own name applies only to adapter-type sockets; otherwise the
                // adapter name recorded on the socket's first plate is used.
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.SocketType == CommonObjectModelCtrlSocket.SocketType.Adapter) {
                    return this.SelectedSocket.AdapterTO.Name;
                }
                return this.SelectedSocket.PlateTO.Select(l => l.AdapterName).FirstOrDefault();
            }
        }

        public CoreApp.Controls.TransferObject.WorkTable.WorkTableTO Worktable {
            get {
                return _qCHTParameterCollection;
            }

            set {
                // Changing the worktable changes the selected socket, so the dependent names are
                // re-announced to bindings.
                _qCHTParameterCollection = value;
                OnPropertyChanged("Worktable");
                OnPropertyChanged("InputWorktable");
                OnPropertyChanged("SelectedSocketName");
                OnPropertyChanged("Sampleplate");
            }
        }

        public bool IsAdapterTubeInputPlateVisible {
            get {

                // Hidden only when an adapter socket holds tubes and no plates. Both lists must be
                // non-null whenever AdapterTO is set.
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.Tubes.Count > 0 &&
                     this.SelectedSocket.AdapterTO.PlateTO.Count <= 0 && this.SelectedSocket.SocketType == CommonObjectModelCtrlSocket.SocketType.Adapter) {
                    return false;
                }
                else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Must be assigned before activation, because OnActivate and ConvertInputData call it.
        /// </summary>
        public IQIACubeHTController Controller {
            get {
                return _controller;
            }

            set {
                _controller = value;
            }
        }

        #endregion Public Properties

        #region Local Commands
        private void CreateLocalCommands() {

        }
        #endregion Local Commands

        protected override void ReevaluateCommandsCanExecute() {
            base.ReevaluateCommandsCanExecute();
        }

        #region Common Methods

        /// <summary>
        /// Convert Input Data
        /// </summary>
        private void ConvertInputData() {
            // Starts from a fresh summary, so entries from an earlier activation do not stay in
            // the list.
            _inputList = new DataContractCtrlPlateControl.WellControlSummaryTO();
            this.InputSampleList.WellControlSummary.Clear();
            foreach (SampleTO wellsina in this.Controller.WorklistSampleList()) {
                DataContractCtrlPlateControl.WellControlTO well = new DataContractCtrlPlateControl.WellControlTO();

                well.Id = wellsina.Id;
                well.WellPosition = wellsina.WellPosition;
                // A sample counts as assigned once it has at least one output column.
                well.IsAssigned = wellsina.OutputColumn.Count > 0;
                well.IsSelected = false;
                well.Legend = DraviTec.CoreApp.Controls.ObjectModel.PlateControl.OrderType.OrderNotUsed;
                well.Name = wellsina.Name;
                // The tooltip has the form "name , well label , description".
                well.WellToolTip = wellsina.Name + " , " + wellsina.WellPosition.Label + " , " + wellsina.Description;
                well.WellDiameter = wellsina.WellPosition.Diameter;
                // The comparison trims and upper-cases the label with the invariant culture, so a
                // label such as " sol b1 " is also left out of the display list.
                if (well.WellPosition.Label.Trim().ToUpper(CultureInfo.InvariantCulture) != "SOL B1") {
                    this.InputSampleList.WellControlSummary.Add(well);
                }
            }
            // Raised once, after the whole list is built, so the view redraws the wells in a
            // single update.
            this.OnPropertyChanged("InputSampleList");
        }
        #endregion

    }
}
