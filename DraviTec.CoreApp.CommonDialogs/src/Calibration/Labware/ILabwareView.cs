using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Calibration.Labware
{
    /// <summary>
    /// Interface for the LabwareView.
    /// </summary>
    public interface ILabwareView : IView
    {
    }
}
