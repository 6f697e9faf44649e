using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Interface for the CheckVacuumPressureViewModel.
    /// </summary>
    public interface ICheckVacuumPressureViewModel : IFixedPageViewModel
    {
    }
}
