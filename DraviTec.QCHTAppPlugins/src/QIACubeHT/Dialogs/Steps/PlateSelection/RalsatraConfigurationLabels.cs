namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// The labels of the configuration commands the sample dialog records for undo.
    /// </summary>
    internal static class RalsatraConfigurationLabels
    {
        /// <summary>
        /// The undo description of a change to the sample selection.
        /// </summary>
        public const string Command_SampleSelection = "Command_SampleSelection";
    }
}
