namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// The application-wide switch for the wait cursor.
    /// </summary>
    public interface IWaitCursorEndpoint
    {
        /// <summary>Whether the wait cursor is shown.</summary>
        bool IsWaitCursorEnabled { get; }

        /// <summary>Shows the wait cursor.</summary>
        void ShowWaitCursor();

        /// <summary>Shows the normal cursor again.</summary>
        void ResetWaitCursor();
    }
}
