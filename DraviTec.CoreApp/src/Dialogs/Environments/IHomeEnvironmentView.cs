namespace DraviTec.CoreApp.Dialogs.Environments
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the home environment.
    /// </summary>
    public interface IHomeEnvironmentView : IView
    {
    }
}
