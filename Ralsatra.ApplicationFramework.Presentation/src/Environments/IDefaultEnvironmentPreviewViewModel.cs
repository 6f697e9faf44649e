namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The default environment preview.
    /// </summary>
    public interface IDefaultEnvironmentPreviewViewModel : IEnvironmentPreviewViewModel
    {
    }
}
