namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the LabwareManagerView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ILabwareManagerView : IView
    {
    }
}
