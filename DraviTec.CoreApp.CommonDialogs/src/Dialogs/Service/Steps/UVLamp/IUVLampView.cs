using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    /// <summary>
    /// Interface for the UVLampView.
    /// </summary>
    public interface IUVLampView : IView
    {
    }
}
