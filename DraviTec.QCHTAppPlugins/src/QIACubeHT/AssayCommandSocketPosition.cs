namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
    /// <summary>
    /// The worktable socket names the run report sorts the sockets by (the names of the
    /// SocketName members).
    /// </summary>
    public static class AssayCommandSocketPosition
    {
        public const string A1 = "A1";

        public const string A2 = "A2";

        public const string A3 = "A3";

        public const string A4 = "A4";

        public const string B1 = "B1";

        public const string B2 = "B2";

        public const string B3 = "B3";

        public const string B4 = "B4";

        public const string B5 = "B5";
    }
}
