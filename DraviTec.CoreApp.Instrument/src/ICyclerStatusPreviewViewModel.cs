namespace DraviTec.CoreApp.Instrument
{
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// The view model of the cycler status preview.
    /// </summary>
    public interface ICyclerStatusPreviewViewModel : IEnvironmentPreviewViewModel
    {
    }
}
