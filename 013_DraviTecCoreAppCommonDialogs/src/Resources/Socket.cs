namespace DraviTec.CoreApp.CommonDialogs.Resources.Enums
{
    /// <summary>
    /// Names of the worktable sockets the service movement page uses.
    /// </summary>
    public static class Socket
    {
        public const string Tips_1 = "Tips_1";

        public const string Tips_8 = "Tips_8";
    }
}
