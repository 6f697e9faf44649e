namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the LabwareManagerFilterOptionsView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ILabwareManagerFilterOptionsView : IView
    {
    }
}
