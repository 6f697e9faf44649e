namespace DraviTec.CoreApp.Instrument
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the cycler (instrument) environment.
    /// </summary>
    public interface ICyclerEnvironmentView : IView
    {
    }
}
