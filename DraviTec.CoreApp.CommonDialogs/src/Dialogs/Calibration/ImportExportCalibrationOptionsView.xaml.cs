namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Interaction logic for ImportExportCalibrationOptionsView.xaml
    /// </summary>
    public partial class ImportExportCalibrationOptionsView : QiaViewBase, IImportExportCalibrationOptionsView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ImportExportCalibrationOptionsView class.
        /// </summary>
        public ImportExportCalibrationOptionsView()
        {
            // This builds the XAML tree, whose check boxes bind two-way to VolumeCalibration,
            // InstrumentCalibration and LabwareCalibration on the DataContext.
            this.InitializeComponent();
        }

        #endregion
    }
}
