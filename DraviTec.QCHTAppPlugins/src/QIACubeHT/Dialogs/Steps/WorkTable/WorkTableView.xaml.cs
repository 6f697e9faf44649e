/*
 * Code-behind for the worktable step view, which sets the calibrate button's style and tooltip
 * from the view model's calibration state and manages keyboard focus. Once the base class has
 * added its view model handlers, the view subscribes to the view model's PropertyChanged. After
 * that, every property change re-evaluates the button from the selected socket, the selected
 * liquid and the socket's tubes. On load the view focuses its first focusable child and records it
 * in FocusViewHelper; on unload it clears that record.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    #region Usings...
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using DraviTec.CoreApp.Controls.UserControls.WorkTableControl;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.Theme.Utility;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    #endregion

    /// <summary>
    /// Interaction logic for WorkTableView.xaml
    /// </summary>
    public partial class WorkTableView : IWorkTableView
    {
        # region  constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkTableView"/> class.
        /// </summary>
        public WorkTableView()
        {
            // InitializeComponent creates the named elements, such as btnCalibrateLabware, that
            // the property-change handler restyles.
            InitializeComponent();
        }

        #endregion

        # region private properties

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        private WorkTableViewModel ViewModel
        {
            // This is a direct cast, so it fails if the base view model is of any other type.
            get { return (WorkTableViewModel)base.ViewModel; }
        }

        #endregion


        #region Method

        /// <summary>
        /// Called, when all view model handler added. Views can get new view model
        /// instance here and add eventhandler to the new view model.
        /// </summary>
        /// <param name="newViewModel">New view model instance</param>
        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            // The subscription goes through DataContext, and the handler ignores the property
            // name, so every change notification re-runs the button evaluation.
            base.OnAddAllViewModelHandlers(newViewModel);
            (DataContext as WorkTableViewModel).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SocketChanged_PropertyChanged);
        }

        /// <summary>
        /// Called when all view model handler should be removed.
        /// Here event handler can be removed.
        /// </summary>
        /// <param name="oldViewModel">Old view model instance</param>
        protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
            // A new delegate for the same method and instance compares equal to the one added, so
            // this -= removes the earlier subscription.
            base.OnReleaseAllViewModelHandlers(oldViewModel);
            (DataContext as WorkTableViewModel).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(SocketChanged_PropertyChanged);
        }

        private void SocketChanged_PropertyChanged(object sender, EventArgs e)
        {
            // With no worktable or no selected socket, nothing runs and the button keeps its last
            // style and tooltip.
            if (ViewModel.Worktable != null && ViewModel.Worktable.SelectedSocket != null)
            {
                // Invoke runs the update synchronously on the UI thread, whichever thread raised
                // the event.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // This branch handles sample adapters with tubes; every other socket, or an
                    // adapter with no tubes, falls to the socket-level flag below.
                    if (ViewModel.Worktable.SelectedSocket.AdapterTO != null && ViewModel.Worktable.SelectedSocket.AdapterTO.Tubes.Count > 0 && ViewModel.Worktable.SelectedSocket.SocketType == Common.ObjectModel.Worktable.SocketType.SampleAdapterWithTube)
                    {
                        var selectedliquid = ViewModel.Worktable.SelectedLiquid;
                        // Only a tube whose position label equals the selected liquid's label
                        // changes the button. If several tubes match, the last one wins. For
                        // example, a liquid at label A1 whose A1 tube is uncalibrated gets the
                        // calibrate style and tooltip.
                        foreach (CoreApp.Controls.TransferObject.WorkTable.TubeTO tube in ViewModel.Worktable.SelectedSocket.AdapterTO.Tubes)
                        {
                            if (selectedliquid != null && selectedliquid.Position.Label == tube.Position.Label && tube.IsTubeCalibrated == false)
                            {
                                btnCalibrateLabware.SetResourceReference(FrameworkElement.StyleProperty, "btnCalibrateStyle");
                                btnCalibrateLabware.ToolTip = QIACubeHT.Resources.Labels.WorkTable_Calibrate_lbl;
                            }
                            else if (selectedliquid != null && selectedliquid.Position.Label == tube.Position.Label && tube.IsTubeCalibrated == true)
                            {
                                btnCalibrateLabware.SetResourceReference(FrameworkElement.StyleProperty, "btnCalibratedStyle");
                                btnCalibrateLabware.ToolTip = null;
                            }
                        }
                        // These checks apply only when no liquid is selected, so the socket's own
                        // flag decides. When a liquid is selected but no tube label matches it,
                        // the button is left unchanged.
                        if ((selectedliquid == null) && (ViewModel.Worktable.SelectedSocket.IsSocketCalibrated == true))
                        {
                            btnCalibrateLabware.ToolTip = null;
                            btnCalibrateLabware.SetResourceReference(FrameworkElement.StyleProperty, "btnCalibratedStyle");
                            return;
                        }

                        if ((selectedliquid == null) && (ViewModel.Worktable.SelectedSocket.IsSocketCalibrated == false))
                        {
                            btnCalibrateLabware.SetResourceReference(FrameworkElement.StyleProperty, "btnCalibrateStyle");
                            btnCalibrateLabware.ToolTip = QIACubeHT.Resources.Labels.WorkTable_Calibrate_lbl;
                            return;
                        }
                    }
                    else
                    {

                        // An uncalibrated socket shows the calibrate style together with its
                        // tooltip.
                        if (ViewModel.Worktable.SelectedSocket.IsSocketCalibrated == false)
                        {
                            btnCalibrateLabware.SetResourceReference(FrameworkElement.StyleProperty, "btnCalibrateStyle");
                            btnCalibrateLabware.ToolTip = QIACubeHT.Resources.Labels.WorkTable_Calibrate_lbl;
                            return;
                        }
                        //checked sample adapter calibration
                        if (ViewModel.Worktable.SelectedSocket.IsSocketCalibrated == true)
                        {
                            // A calibrated socket shows the calibrated style with no tooltip.
                            btnCalibrateLabware.SetResourceReference(FrameworkElement.StyleProperty, "btnCalibratedStyle");
                            btnCalibrateLabware.ToolTip = null;
                            return;
                        }
                    }
                });
            }
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // The first focusable child is stored for FocusViewHelper; when there is none, the
            // stored value is null.
            FocusViewHelper.FocusedControl = (UIElement)FocusUtilities.FindFocusableChild(this);
            if (FocusUtilities.FindFocusableChild(this) != null)
                FocusUtilities.FindFocusableChild(this).Focus();
        }

        private void QiaViewBase_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the record on unload keeps no reference to this view's control once the
            // view is gone.
            FocusViewHelper.FocusedControl = null;
        }

        #endregion

    }
}
