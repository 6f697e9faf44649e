using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    /// <summary>
    /// Interface for the ImportExportCalibrationOptionsView.
    /// </summary>
    public interface IImportExportCalibrationOptionsView : IView
    {
    }
}
