namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs
{
    /// <summary>
    /// Interface for the ExperimentWizardViewModel.
    /// </summary>
    public interface IExperimentWizardViewModel : DraviTec.CoreApp.Infrastructure.Interfaces.IExperimentViewModel
    {
    }
}
