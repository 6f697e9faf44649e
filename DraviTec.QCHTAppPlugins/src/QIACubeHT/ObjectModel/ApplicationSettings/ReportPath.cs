namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    /// <summary>
    /// Report Path enum.
    /// </summary>
    public enum ReportPath
    {
        /// <summary>Save to origin directory</summary>
        SaveToOriginDirectory,

        /// <summary>Save to standard directory</summary>
        SaveToStandardDirectory
    }
}
