namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using DraviTec.CoreApp.ObjectModel.DataType;

    /// <summary>
    /// The view model of an experiment opened by an application plug-in, one per experiment tab.
    /// </summary>
    public interface IExperimentViewModel : IPluginViewModel
    {
        /// <summary>Gets the path of the experiment file, or null while it is not saved.</summary>
        string FilePath { get; }

        /// <summary>Gets the status of the experiment.</summary>
        ExperimentStatus ExperimentStatus { get; }

        /// <summary>Gets a value indicating whether the experiment has unsaved changes.</summary>
        bool HasUnsavedChanges { get; }
    }
}
