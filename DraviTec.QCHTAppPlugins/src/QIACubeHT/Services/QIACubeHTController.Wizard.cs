namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using DraviTec.CoreApp.ObjectModel.Experiments;

    /// <summary>
    /// What the experiment wizard reads of the controller beyond the other pieces.
    /// </summary>
    public partial class QIACubeHTController
    {
        /// <summary>
        /// Gets the experiment being edited (its description is saved with it).
        /// </summary>
        public Experiment CurrentExperiment
        {
            get { return this._experiment; }
        }
    }
}
