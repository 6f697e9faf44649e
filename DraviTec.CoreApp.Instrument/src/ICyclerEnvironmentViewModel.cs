namespace DraviTec.CoreApp.Instrument
{
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// The view model of the cycler (instrument) environment.
    /// </summary>
    public interface ICyclerEnvironmentViewModel : IEnvironmentViewModel
    {
    }
}
