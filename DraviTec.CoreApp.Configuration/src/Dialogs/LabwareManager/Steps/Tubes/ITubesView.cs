namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the TubesView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ITubesView : IView
    {
    }
}
