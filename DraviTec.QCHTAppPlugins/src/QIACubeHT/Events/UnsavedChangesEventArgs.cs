namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using System;

    /// <summary>
    /// Event args of the <see cref="UnsavedChangesEvent"/>.
    /// </summary>
    public class UnsavedChangesEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnsavedChangesEventArgs"/> class.
        /// </summary>
        /// <param name="filePath">The path of the experiment with unsaved changes.</param>
        public UnsavedChangesEventArgs(string filePath)
        {
            this.FilePath = filePath;
        }

        /// <summary>
        /// Gets the path of the experiment with unsaved changes.
        /// </summary>
        public string FilePath { get; private set; }
    }
}
