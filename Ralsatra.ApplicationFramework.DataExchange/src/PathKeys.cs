namespace Ralsatra.ApplicationFramework.DataExchange
{
    /// <summary>
    /// The keys of the application settings that name the data exchange folders.
    /// </summary>
    public static class PathKeys
    {
        /// <summary>
        /// The key of the folder for data that all users share.
        /// </summary>
        public const string PublicDataFolder = "PublicDataFolder";
    }
}
