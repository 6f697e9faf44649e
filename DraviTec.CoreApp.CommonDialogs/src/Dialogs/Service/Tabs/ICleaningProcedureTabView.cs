using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    /// <summary>
    /// Interface for the CleaningProcedureTabView.
    /// </summary>
    public interface ICleaningProcedureTabView : IView
    {
    }
}
