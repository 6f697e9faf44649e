using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    /// <summary>
    /// Interface for the CheckVacuumView.
    /// </summary>
    public interface ICheckVacuumView : IView
    {
    }
}
