namespace Ralsatra.ApplicationFramework.Foundation
{
    /// <summary>
    /// Values the application plug-ins compare worktable sockets with.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The names of the sockets that hold custom tip racks.
        /// </summary>
        public static class SocketPosition
        {
            /// <summary>
            /// Socket 5.
            /// </summary>
            public const string Position5 = "SOCKET_5";

            /// <summary>
            /// Socket 9.
            /// </summary>
            public const string Position9 = "SOCKET_9";
        }
    }
}
