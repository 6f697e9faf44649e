namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the LabwareManagerFilterResultsView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface ILabwareManagerFilterResultsView : IView
    {
    }
}
