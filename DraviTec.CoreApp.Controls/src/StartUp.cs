namespace DraviTec.CoreApp.Controls
{
    /// <summary>
    /// Tells whether the application is still starting up, while the worktable is being set up.
    /// </summary>
    public static class StartUp
    {
        /// <summary>
        /// Gets or sets a value indicating whether the application is starting up.
        /// </summary>
        public static bool IsStartUp { get; set; }
    }
}
