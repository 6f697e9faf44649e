using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Interface for the CheckVacuumPressureView.
    /// </summary>
    public interface ICheckVacuumPressureView : IView
    {
    }
}
