namespace DraviTec.CoreApp.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the environment selector.
    /// </summary>
    public interface IEnvironmentSelectorView : IView
    {
    }
}
