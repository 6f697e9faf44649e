namespace DraviTec.CoreApp.Instrument
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the cycler status preview.
    /// </summary>
    public interface ICyclerStatusPreviewView : IView
    {
    }
}
