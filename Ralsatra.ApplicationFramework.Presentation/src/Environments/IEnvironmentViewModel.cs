using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The view model of an environment, shown in the environment region.
    /// </summary>
    public interface IEnvironmentViewModel : IViewModel
    {
        ApplicationEnvironment ApplicationEnvironment { get; set; }

        IEnvironmentPreviewViewModel PreviewViewModel { get; }
    }
}
