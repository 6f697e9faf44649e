using System.Windows.Input;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Shows the wait cursor over the whole application by overriding the mouse cursor.
    /// </summary>
    public class WaitCursorEndpoint : IWaitCursorEndpoint
    {
        public bool IsWaitCursorEnabled { get; private set; }

        public void ShowWaitCursor()
        {
            this.IsWaitCursorEnabled = true;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void ResetWaitCursor()
        {
            this.IsWaitCursorEnabled = false;
            Mouse.OverrideCursor = null;
        }
    }
}
