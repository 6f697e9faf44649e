namespace DraviTec.QCHTCorePlugins.Service
{
    /// <summary>
    /// Tells the pages whether they run under unit tests, where they resolve no core engine proxies.
    /// </summary>
    public static class UnitTestHandler
    {
        /// <summary>
        /// Set by a test before it drives a page; false in the application.
        /// </summary>
        public static bool IsUnitTest { get; set; }
    }
}
