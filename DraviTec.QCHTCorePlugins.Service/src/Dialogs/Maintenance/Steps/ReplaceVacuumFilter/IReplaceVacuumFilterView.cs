using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter
{
    /// <summary>
    /// Interface for the ReplaceVacuumFilterView.
    /// </summary>
    public interface IReplaceVacuumFilterView : IView
    {
    }
}
