using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the SupportPackageTabViewModel.
    /// </summary>
    public interface ISupportPackageTabViewModel : IViewModel
    {
    }
}
