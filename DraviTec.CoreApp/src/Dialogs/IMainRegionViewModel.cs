namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the main region.
    /// </summary>
    public interface IMainRegionViewModel : IViewModel
    {
    }
}
