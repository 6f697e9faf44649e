namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the cycler status.
    /// </summary>
    public interface ICyclerStatusView : IView
    {
    }
}
