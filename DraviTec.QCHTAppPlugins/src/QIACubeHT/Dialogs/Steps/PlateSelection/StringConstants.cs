namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// Property names the plate selection page raises.
    /// </summary>
    internal static class StringConstants
    {
        /// <summary>
        /// The plate selection transfer object changed (the name of its property).
        /// </summary>
        public const string PlateSelectionChanged = "PlateSelectionTO";
    }
}
