/*
 * Declares the undo and redo stacks of user actions: single items are added directly, while
 * StartCompositeUndoItem opens a composite item and hands back a CompositeUndoItemTransaction.
 */
using System.Collections.Generic;

namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// Keeps the undo and redo stacks of the user's actions.
    /// </summary>
    public interface IUndoManager
    {
        CompositeUndoItemTransaction StartCompositeUndoItem(ICompositeUndoItem compositeUndoItem);

        void CancelCompositeUndoItem();

        /// <summary>
        /// Commit and Cancel take no argument, so they act on the composite item that
        /// StartCompositeUndoItem opened.
        /// </summary>
        void CommitCompositeUndoItem();

        void AddUndoItem(IUndoItem undoItem);

        void Undo();

        bool CanUndo();

        void Redo();

        bool CanRedo();

        void InvalidateUndoItems();

        IEnumerable<IUndoItem> UndoStack { get; }

        IEnumerable<IUndoItem> RedoStack { get; }

        string TopmostUndoItemDescription { get; }

        string TopmostRedoItemDescription { get; }
    }
}
