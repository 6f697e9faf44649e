namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Plates
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the PlatesView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface IPlatesView : IView
    {
    }
}
