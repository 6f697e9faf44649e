/*
 * Provides the view model for a worktable step that shows a filter plate. Activation asks the
 * controller for a plate and takes the highest well row and column as the grid size. If the
 * selected socket's adapter holds plates or tubes, activation also copies that adapter's origin.
 * The other properties are computed on each read from the selected socket of Worktable, so both
 * Worktable and Controller must be set before activation.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using DraviTec.Common.ObjectModel.Worktable;
    using System;
    using System.Globalization;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;


    public class FilterPlateViewModel : ViewModelBase, IFilterPlateViewModel
    {
        /// <summary>
        /// This is the worktable whose sockets SelectedSocket searches; the plate and labware
        /// properties read from it.
        /// </summary>
        private WorkTableTO worktable;
        /// <summary>
        /// This plate is reloaded from the controller on every activation and is used only to size
        /// the well grid.
        /// </summary>
        private Plate plate;
        private int shapeFilterRow;
        private int shapeFilterCol;
        /// <summary>
        /// The origin fields keep their last values across activations; when no origin is copied
        /// they stay at 0 or at what an earlier activation set.
        /// </summary>
        private double originXInput;
        private double originYInput;
        private IQIACubeHTController controller;

        public FilterPlateViewModel(IUnityContainer container): base(container)
        {
            CreateLocalCommands();
            this.DisplayName = Resources.Labels.DisplayName_OutputPlate_Worktable;
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Controller must already be set here, or this call throws.
            this.plate = this.Controller.LoadFilterPlate();

            // Max over the well positions gives the highest column and row. For example, wells in
            // columns 1 to 12 and rows 1 to 8 give 12 and 8. Max throws on an empty sequence, so
            // the plate needs at least one well.
            this.ColShapesFilter = this.plate.Wells.Select(a => a.Position.Column).Max();
            this.RowShapesFilter = this.plate.Wells.Select(a => a.Position.Row).Max();

            // The origin is copied only when the socket carries an adapter that holds at least one
            // plate or tube. Any other case leaves the previous origin in place.
            if (this.SelectedSocket.AdapterTO != null)
            {
                if (this.SelectedSocket.AdapterTO.PlateTO.Count > 0)
                {
                    this.OriginXInput = this.SelectedSocket.AdapterTO.OriginX;
                    this.OriginYInput = this.SelectedSocket.AdapterTO.OriginY;
                }
                else if (this.SelectedSocket.AdapterTO.Tubes.Count > 0)
                {
                    // An adapter holding only tubes has no plate to take an origin from, so its
                    // own origin is used too.
                    this.OriginXInput = this.SelectedSocket.AdapterTO.OriginX;
                    this.OriginYInput = this.SelectedSocket.AdapterTO.OriginY;
                }
            }
        }

        protected override void OnRelease()
        {
            base.OnRelease();
        }
        /// <summary>
        /// Unlike the row and column properties, the origin setters raise no PropertyChanged.
        /// </summary>
        public double OriginXInput
        {
            get { return this.originXInput; }
            set { this.originXInput = value; }
        }

        public double OriginYInput
        {
            get { return this.originYInput; }
            set { this.originYInput = value; }
        }

        public int RowShapesFilter
        {
            get { return this.shapeFilterRow; }
            set
            {
                // Notification is raised only when the value actually changes, so reloading a
                // plate of the same size stays silent.
                if (this.shapeFilterRow != value)
                {
                    this.shapeFilterRow = value;
                    this.OnPropertyChanged("RowShapesFilter");
                }
            }
        }

        public int ColShapesFilter
        {
            get { return this.shapeFilterCol; }
            set
            {
                if (this.shapeFilterCol != value)
                {
                    this.shapeFilterCol = value;
                    this.OnPropertyChanged("ColShapesFilter");
                }
            }
        }

        /// <summary>
        /// This returns the first socket flagged IsSelected and is evaluated again on every read.
        /// It yields null when nothing is selected, and the properties below expect a selection.
        /// </summary>
        public SocketTO SelectedSocket
        {
            get { return Worktable.Sockets.Where(c => c.IsSelected).FirstOrDefault(); }
        }

        public string FilterPlateType
        {
            get
            {
                // When an adapter is present, its first plate's name is used even if the socket
                // also lists plates of its own.
                if (this.SelectedSocket.AdapterTO != null)
                {
                    return Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(
                          CultureInfo.CurrentCulture
                        , DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.WorkTable_FilterPlateType_lbl
                        , this.SelectedSocket.AdapterTO.PlateTO.FirstOrDefault().Name);
                }
                else
                {
                    return Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(
                          CultureInfo.CurrentCulture
                        , DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.WorkTable_FilterPlateType_lbl
                        , this.SelectedSocket.PlateTO.FirstOrDefault().Name);
                }

            }
        }

        public bool IsVisibleFilterLabware
        {
            get
            {
                // The filter labware is visible whenever Labware yields a non-empty name.
                if (!String.IsNullOrEmpty(this.Labware))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsVisibleFilterAdapter
        {
            get
            {
                if (this.SelectedSocket.AdapterTO != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public string Labware
        {
            get
            {
                // This precedence is the reverse of FilterPlateType: the socket's own plates win,
                // then the adapter's plates, else null.
                if ((this.SelectedSocket.PlateTO != null) && (this.SelectedSocket.PlateTO.Count > 0))
                    return (from l in this.SelectedSocket.PlateTO select l.Name).FirstOrDefault();
                else if (this.SelectedSocket.AdapterTO != null)
                    return (from p in this.SelectedSocket.AdapterTO.PlateTO select p.Name).FirstOrDefault();
                else
                    return null;
            }
        }

        public RalsatraObservableList<PlateTO> FilterPlateSource
        {
            get
            {
                // This returns the adapter's plate list whenever an adapter with a list exists,
                // even an empty one. Otherwise it returns the socket's own list.
                if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.PlateTO != null)
                    return this.SelectedSocket.AdapterTO.PlateTO;
                else
                    return this.SelectedSocket.PlateTO;
            }
        }

        public string SelectedSocketName
        {
            get { return string.Join(", ", this.SelectedSocket.SocketName); }
        }

        public WorkTableTO Worktable
        {
            get { return this.worktable; }
            set
            {
                // The setter notifies on every assignment, even of the same object, so bindings to
                // FilterPlateType are refreshed each time.
                this.worktable = value;
                this.OnPropertyChanged("Worktable");
                this.OnPropertyChanged("FilterPlateType");
                this.OnPropertyChanged("SelectedWorkTableSocketName");
            }
        }

        public IQIACubeHTController Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }

        private void CreateLocalCommands()
        {

        }


        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
    }
}
