using DraviTec.CoreApp.ObjectModel.Experiments;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// Interface for converting experiment structure to experiment template structure
    /// </summary>
    public interface IConvertToTemplateService
    {
        /// <summary>
        /// Saves as experiment template.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="experiment">The experiment.</param>
        void SaveAsExperimentTemplate(string path, Experiment experiment);
    }
}
