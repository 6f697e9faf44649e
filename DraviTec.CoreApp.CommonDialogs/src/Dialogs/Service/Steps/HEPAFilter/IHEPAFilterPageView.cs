using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    /// <summary>
    /// Interface for the HEPAFilterPageView.
    /// </summary>
    public interface IHEPAFilterPageView : IView
    {
    }
}
