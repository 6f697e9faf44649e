namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    /// <summary>
    /// SendNotification enum.
    /// </summary>
    public enum SendNotification
    {
        /// <summary>Error notification.</summary>
        Error,

        /// <summary>Warning notification.</summary>
        Warning,

        /// <summary>Information notification.</summary>
        Information,

        /// <summary>Critical notification.</summary>
        Critical,
    }
}
