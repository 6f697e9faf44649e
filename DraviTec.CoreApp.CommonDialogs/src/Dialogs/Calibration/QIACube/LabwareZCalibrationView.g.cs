namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube {
    
    
    /// <summary>
    /// LabwareZCalibrationView
    /// </summary>
    public partial class LabwareZCalibrationView : Ralsatra.ApplicationFramework.Presentation.MVVM.QiaViewBase, ILabwareZCalibrationView, Ralsatra.ApplicationFramework.Presentation.MVVM.IView {
        
        /// <summary>
        /// LabwareZCalibrationView Constructor
        /// </summary>
        public LabwareZCalibrationView() {
            this.InitializeComponent();
        }
        
        private void QiaViewBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Ralsatra.ApplicationFramework.Presentation.Utility.FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
