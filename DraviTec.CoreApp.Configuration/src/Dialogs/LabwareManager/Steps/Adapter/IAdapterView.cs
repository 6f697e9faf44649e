namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Adapter
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the AdapterView dialog, as registered by the ConfigurationModule.
    /// </summary>
    public interface IAdapterView : IView
    {
    }
}
