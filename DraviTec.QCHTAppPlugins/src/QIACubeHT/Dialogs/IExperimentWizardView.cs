namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the ExperimentWizardView.
    /// </summary>
    public interface IExperimentWizardView : IView
    {
    }
}
