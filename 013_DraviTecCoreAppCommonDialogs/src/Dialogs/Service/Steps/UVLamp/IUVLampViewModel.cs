using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    /// <summary>
    /// Interface for the UVLampViewModel.
    /// </summary>
    public interface IUVLampViewModel : IViewModel
    {
    }
}
