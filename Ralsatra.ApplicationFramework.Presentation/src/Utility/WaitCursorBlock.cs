/*
 * Shows the wait cursor from construction until the first Dispose, so a using block brackets a
 * slow operation; the shared IWaitCursorEndpoint is taken from the service locator.
 */
using System;
using CommonServiceLocator;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Shows the wait cursor for the lifetime of a using block.
    /// </summary>
    public sealed class WaitCursorBlock : IDisposable
    {
        private readonly IWaitCursorEndpoint waitCursorEndpoint;
        private bool isDisposed;

        public WaitCursorBlock()
        {
            this.waitCursorEndpoint = ServiceLocator.Current.GetInstance<IWaitCursorEndpoint>();
            this.waitCursorEndpoint.ShowWaitCursor();
        }

        public void Dispose()
        {
            // The flag makes any repeated Dispose do nothing, so ResetWaitCursor runs at most once
            // per block.
            if (!this.isDisposed)
            {
                this.isDisposed = true;
                this.waitCursorEndpoint.ResetWaitCursor();
            }
        }
    }
}
