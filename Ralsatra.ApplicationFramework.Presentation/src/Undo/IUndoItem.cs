namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// A single undo item.
    /// </summary>
    /// <remarks>
    /// Use this interface if you need to support undo-operations within your application.<br/>
    /// Initiate and add an undo item or composite undo item to the <see cref="IUndoManager"/> 
    /// before performing the actual operation that needs to support undo.
    /// </remarks>
    /// <example>
    /// This example is a method that renames a subject. It creates an undo item that represents the rename operation.
    /// This is then added to the undo manager to support undo on this operation.
    /// <code>
    /// private void RenameSubject(string oldName, string newName)
    /// {
    ///     "Renaming {0} to {1}".FormatWithCurrentThreadCulture(oldName, newName).Dump();
    ///     
    ///     var undoItem = new UndoItem(() => RenameSubject(newName, oldName));
    ///     m_UndoManager.AddUndoItem(undoItem);
    ///  }
    /// </code>
    /// If the rename operation actually was divided into more than one operation (e.g. rename subject and rename file), 
    /// a composite undo item could be usesd as follows:
    /// <code>
    /// m_CompositeOperation = m_UndoManager.StartCompositeUndoItem(new CompositeUndoItem("Rename subject and file"));
    /// RenameSubject(oldName, newName);
    /// RenameFile(oldFileName, newFileName);
    /// m_CompositeOperation.Commit();
    /// </code>
    /// 
    /// </example>
    public interface IUndoItem
    {
        /// <summary>
        /// Gets a user-readable description of the action represented by the undo item (e.g. inserting a comma into a text box).
        /// </summary>
        /// <remarks>
        /// Typically this description will be displayed in the GUI as information to the user, e.g. menu tooltips.
        /// </remarks>
        string Description { get; }

        /// <summary>
        /// Undoes the action.
        /// </summary>
        /// <returns>
        /// The undo action taken by the item. The item that is returned from this method can be used with the undo manager for redo.
        /// This enables the application to redo actions.
        /// </returns>
        IUndoItem Undo();
    }
}
