using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The view of the default environment preview.
    /// </summary>
    public interface IDefaultEnvironmentPreviewView : IView
    {
    }
}
