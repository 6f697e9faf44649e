using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs
{
    /// <summary>
    /// Interface for the AcknowledgeServiceTaskView.
    /// </summary>
    public interface IAcknowledgeServiceTaskView : IView
    {
    }
}
