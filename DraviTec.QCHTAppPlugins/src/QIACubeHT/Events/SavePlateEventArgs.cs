namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using System;

    /// <summary>
    ///  Event args to be used when saving intermediate plate.
    /// </summary>
    public class SavePlateEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the experiment name given by whoever raises the event; it stays null unless set.
        /// </summary>
        private string m_CurrentRunningExperiment;

        #region Properties

        /// <summary>
        /// Gets or sets the name of the running experiment.
        /// </summary>
        /// <value>
        /// The name of the current running experiment.
        /// </value>
        public string CurrentRunningExperiment
        {
            get { return m_CurrentRunningExperiment; }
            set { m_CurrentRunningExperiment = value; }
        }

        #endregion
    }
}
