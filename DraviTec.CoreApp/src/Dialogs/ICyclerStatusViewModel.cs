namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model of the cycler status.
    /// </summary>
    public interface ICyclerStatusViewModel : IViewModel
    {
    }
}
