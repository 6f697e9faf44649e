namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using System;

    /// <summary>
    /// Event args of the <see cref="DisableNextOnWorktableEvent"/>.
    /// </summary>
    public class DisableNextOnWorktableEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisableNextOnWorktableEventArgs"/> class.
        /// </summary>
        /// <param name="isViewEnabled">Whether the worktable view is enabled.</param>
        public DisableNextOnWorktableEventArgs(bool isViewEnabled)
        {
            this.IsViewEnabled = isViewEnabled;
        }

        /// <summary>
        /// Gets a value indicating whether the worktable view is enabled.
        /// </summary>
        public bool IsViewEnabled { get; private set; }
    }
}
