namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view model a plug-in shows in the environment it is offered in.
    /// </summary>
    public interface IPluginViewModel : IViewModel
    {
    }
}
