using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    /// <summary>
    /// Interface for the UVLampViewModel.
    /// </summary>
    public interface IUVLampViewModel : IFixedPageViewModel
    {
    }
}
