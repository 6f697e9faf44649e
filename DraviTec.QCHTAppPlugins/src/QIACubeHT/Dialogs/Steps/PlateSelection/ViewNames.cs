namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// The names of the views the undo items of the plate selection page name.
    /// </summary>
    internal static class ViewNames
    {
        /// <summary>
        /// The plate selection view.
        /// </summary>
        public const string PlateSelectionView = "PlateSelectionView";
    }
}
