namespace DraviTec.CoreApp.Utility.ContextHelp
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interoperability between native help application to show help. 
    /// </summary>
    internal class HelpInteroperabilityNativeMethods
    {
        /// <summary>
        /// Convenience define to show top chapter.
        /// </summary>
        protected const int DisplayTopic = 0x0000;

        /// <summary>
        /// Show help file and jump to requested chapter.
        /// </summary>
        /// <param name="caller">Handle for current active window. Use 0 to open a new window.</param>
        /// <param name="file">The full path for help file. The file may contain a link anchor identifier.</param>
        /// <param name="command">The requested command to perform. One of the enumeration id's.</param>
        /// <param name="data">Date depending on the command.</param>
        /// <returns>Returns 0 while an error occurred or handle id on success.</returns>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
        protected static extern int HtmlHelp(int caller, string file, uint command, uint data);
       
        /// <summary>Prevents a default instance of the <see cref="HelpInteroperabilityNativeMethods"/> class from being created.</summary>
        private HelpInteroperabilityNativeMethods()
        {
        }

        /// <summary>
        /// Initializes the specified caller.
        /// </summary>
        /// <param name="caller">The caller.</param>
        /// <param name="file">The file.</param>
        /// <returns>A Number</returns>
        internal static int HtmlHelpDisplayTopic(int caller, string file)
        {
            // Sends command 0 with data 0. The file may carry a "::/page" suffix to open a page
            // inside it. Per the declaration, 0 means failure and any other value is the help
            // window handle.
            return HtmlHelp(caller, file, DisplayTopic, 0);
        }
    }
}
