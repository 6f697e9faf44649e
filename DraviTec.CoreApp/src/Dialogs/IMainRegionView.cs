namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the main region.
    /// </summary>
    public interface IMainRegionView : IView
    {
    }
}
