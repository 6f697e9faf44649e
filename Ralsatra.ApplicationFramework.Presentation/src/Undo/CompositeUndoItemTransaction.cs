using System;

namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// A scope that containing a transaction associated with a <see cref="IUndoManager"/>.
    /// </summary>
    /// <remarks>
    /// The scope controls the visibility of a single transaction. When the scope is disposed it will
    /// no longer be possible to commit or cancel the transaction.
    /// </remarks>
    public sealed class CompositeUndoItemTransaction : IDisposable
    {
        private readonly IUndoManager undoManager;
        private bool hasCommitted;
        private bool isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeUndoItemTransaction"/> class.
        /// </summary>
        /// <param name="undoManager"><see cref="IUndoManager"/> that the transaction should be associated with.</param>
        public CompositeUndoItemTransaction(IUndoManager undoManager)
        {
            this.undoManager = undoManager;
        }

        /// <summary>
        /// Commits all undo-operations since the undo operation was initiated.
        /// </summary>
        public void Commit()
        {
            // The flag is set before the manager call, so if the commit throws, Dispose still
            // skips cancelling.
            hasCommitted = true;
            this.undoManager.CommitCompositeUndoItem();
        }

        /// <summary>
        /// Aborts changes in the transaction if no commit has been issued.
        /// </summary>
        public void Dispose()
        {
            // After a commit, or a previous dispose, disposing does nothing, so a using block
            // around a committed transaction is harmless.
            if (!this.hasCommitted && !this.isDisposed)
            {
                this.isDisposed = true;
                // Cancelling drops the collected items entirely; none of them reach the undo
                // stack.
                this.undoManager.CancelCompositeUndoItem();
                GC.SuppressFinalize(this);
            }
        }
    }
}
