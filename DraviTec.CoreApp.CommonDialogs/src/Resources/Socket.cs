namespace DraviTec.CoreApp.CommonDialogs.Resources.Enums
{
    /// <summary>
    /// Names of the worktable sockets the service movement page uses: the library's socket of the
    /// rack it loads (A1, TR50).
    /// </summary>
    public static class Socket
    {
        public const string Tips_1 = "A1";

        public const string Tips_8 = "A1";
    }
}
