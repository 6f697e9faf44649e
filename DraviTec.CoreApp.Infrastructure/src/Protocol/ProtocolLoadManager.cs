namespace DraviTec.CoreApp.Infrastructure.Protocol
{
    /// <summary>
    /// Loads the protocols of the application.
    /// </summary>
    public static class ProtocolLoadManager
    {
        /// <summary>
        /// The start of a network (UNC) path.
        /// </summary>
        public const string UNCPrefix = @"\\";
    }
}
