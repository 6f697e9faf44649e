using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    /// <summary>
    /// Interface for the HEPAFilterPageViewModel.
    /// </summary>
    public interface IHEPAFilterPageViewModel : IFixedPageViewModel
    {
    }
}
