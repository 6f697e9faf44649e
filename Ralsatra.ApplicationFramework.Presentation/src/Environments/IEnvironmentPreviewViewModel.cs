using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The preview of an environment (its entry in the environment selector).
    /// </summary>
    public interface IEnvironmentPreviewViewModel : IViewModel
    {
        IEnvironmentViewModel HostEnvironmentViewModel { get; set; }
    }
}
