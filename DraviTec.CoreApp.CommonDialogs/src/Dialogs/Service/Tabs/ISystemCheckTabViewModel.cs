using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the SystemCheckTabViewModel.
    /// </summary>
    public interface ISystemCheckTabViewModel : IViewModel
    {
    }
}
