using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure
{
    /// <summary>
    /// Interface for the CleaningProcedureWizardView.
    /// </summary>
    public interface ICleaningProcedureWizardView : IView
    {
    }
}
