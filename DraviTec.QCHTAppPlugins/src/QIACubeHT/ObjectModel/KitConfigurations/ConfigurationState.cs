namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;

    /// <summary>
    /// Whether a runscript uses the configuration of a socket.
    /// </summary>
    [Serializable]
    public enum ConfigurationState
    {
        /// <summary>
        /// The socket's configuration is not used.
        /// </summary>
        NotUsed = 0,

        /// <summary>
        /// The socket's configuration is used.
        /// </summary>
        Used = 1,
    }
}
