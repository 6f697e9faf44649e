using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// Accumulates work items into an undo stack that can be undone.
    /// </summary>
    public class UndoManager : IUndoManager
    {
        private readonly IEventAggregator eventAggregator;
        private readonly LimitedStack<IUndoItem> undoStack;
        private readonly LimitedStack<IUndoItem> redoStack;
        private ICompositeUndoItem currentCompositeUndoItem;
        /// <summary>
        /// Set by InvalidateUndoItems so that an invalidation raised inside an item's Undo is
        /// repeated after the redo item has been pushed.
        /// </summary>
        private bool invalidateDetectedDuringUndo;
        
        /// <summary>
        /// Used only by the obsolete constructor; the other constructor overwrites it before the
        /// stacks are built.
        /// </summary>
        private readonly int UndoStackDepth  =  10;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoManager"/> class.
        /// </summary>
        /// <param name="eventAggregator">An <see cref="EventAggregator"/> instance</param>
        [Obsolete("Use the other constructor with undo depth.", false)]
        public UndoManager(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            undoStack = new LimitedStack<IUndoItem>(UndoStackDepth);
            redoStack = new LimitedStack<IUndoItem>(UndoStackDepth);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoManager"/> class.
        /// </summary>
        /// <param name="eventAggregator">An <see cref="EventAggregator"/> instance</param>
        /// <param name="undoStackDepth">An <see cref="int"/> instance</param>
        public UndoManager(IEventAggregator eventAggregator, int undoStackDepth)
        {
            this.eventAggregator = eventAggregator;
            this.UndoStackDepth = undoStackDepth;
            // Both stacks share one depth; a LimitedStack of 10 keeps at most 10 undo and 10 redo
            // steps.
            undoStack = new LimitedStack<IUndoItem>(UndoStackDepth);
            redoStack = new LimitedStack<IUndoItem>(UndoStackDepth);
        }

        /// <summary>
        /// Gets a <see cref="bool"/> value indicating whether a composite undo item is being created, e.g. has <see cref="StartCompositeUndoItem"/> been called
        /// without <see cref="CommitCompositeUndoItem"/> or <see cref="CancelCompositeUndoItem"/>.
        /// </summary>
        private bool IsCreatingCompositeUndoItem
        {
            get { return currentCompositeUndoItem != null; }
        }

        /// <summary>
        /// Begins the creation of a composite undo item.
        /// </summary>
        /// <remarks>Use this method if you need to combine operations that cannot be commited to the <see cref="IUndoManager"/> at the same time.
        /// A typical example is modifying more than one pages in a controller accumulates, e.g. you need to manage the undo for pages that are not in focus or that will be lost due to paging.
        /// <para>
        /// The transaction must be completed by either calling <see cref="CompositeUndoItemTransaction.Commit"/> or disposing
        /// of the <see cref="CompositeUndoItemTransaction"/>. Until this is done, calls to <see cref="AddUndoItem"/> will add new items 
        /// to the composite undo item.
        /// </para></remarks>
        /// <param name="compositeUndoItem">The undo item to use when accumulating undo operations.</param>
        public CompositeUndoItemTransaction StartCompositeUndoItem(ICompositeUndoItem compositeUndoItem)
        {
            // Composites cannot nest; a second start while one is open throws instead of replacing
            // it.
            if (currentCompositeUndoItem != null)
            {
                string exceptionMessage = StringFormatter.Format(
                    CultureInfo.InvariantCulture,
                    TechnicalMessages.UndoManager_StartCompositeUndoItem_CompositeUndoItemAlreadyBeingCreatedException);
                throw new InvalidOperationException(exceptionMessage);
            }

            currentCompositeUndoItem = compositeUndoItem;
            return new CompositeUndoItemTransaction(this);
        }

        /// <summary>
        /// Cancels creation of a composite undo item.
        /// </summary>
        public void CancelCompositeUndoItem()
        {
            // Items already added to the abandoned composite are discarded with it.
            currentCompositeUndoItem = null;
        }

        /// <summary>
        /// Adds an item to the unit of work.
        /// </summary>
        /// <param name="undoItem">The undo item to add.</param>
        public void AddUndoItem(IUndoItem undoItem)
        {
            // While a composite is open, items go into it and no state-changed event is published
            // until commit.
            if (IsCreatingCompositeUndoItem)
            {
                currentCompositeUndoItem.AddUndoItem(undoItem);
            }
            else
            {
                // A new action clears the redo stack, so earlier redo items are discarded.
                redoStack.Clear();
                undoStack.Push(undoItem);
                this.SendUndoStateChangedEvent();
            }
        }

        /// <summary>
        /// Commits the creation of a composite undo item.
        /// </summary>
        public void CommitCompositeUndoItem()
        {
            // Called with no open composite this pushes null onto the undo stack; callers must
            // start a composite first. A committed composite is a new action, so it clears the
            // redo stack as well.
            redoStack.Clear();
            undoStack.Push((IUndoItem)currentCompositeUndoItem);
            currentCompositeUndoItem = null;
            this.SendUndoStateChangedEvent();
        }

        /// <summary>
        /// Performs one undo operation.
        /// </summary>
        /// <exception cref="InvalidOperationException"> if called when <see cref="CanUndo"/> returns <c>false</c></exception>
        public void Undo()
        {
            if (!CanUndo())
            {
                string exceptionMessage = StringFormatter.Format(
                    CultureInfo.InvariantCulture,
                    TechnicalMessages.UndoManager_Undo_CannotPerformUndoException);
                throw new InvalidOperationException(exceptionMessage);
            }

            IUndoItem undoItem = undoStack.Pop();

            // Reset before calling Undo so only invalidations triggered by this particular undo
            // are detected.
            invalidateDetectedDuringUndo = false;
            // The item's Undo may itself call InvalidateUndoItems, which clears both stacks before
            // this redo item is pushed.
            redoStack.Push(undoItem.Undo());

            if (invalidateDetectedDuringUndo)
            {
                // Clearing again here removes the redo item just pushed, so an invalidation during
                // undo leaves both stacks empty.
                InvalidateUndoItems();
            }

            this.SendUndoStateChangedEvent();
        }

        /// <summary>
        /// Gets an indication whether or not it is possible to perform an undo operation.
        /// </summary>
        /// <returns>true, if it is possible to perform an undo operation, otherwise false</returns>
        public bool CanUndo()
        {
            return undoStack.Count > 0;
        }

        /// <summary>
        /// Performs one redo operation.
        /// </summary>
        /// <exception cref="InvalidOperationException"> if called when <see cref="CanRedo"/> returns <c>false</c></exception>
        public void Redo()
        {
            if (!CanRedo())
            {
                string exceptionMessage = StringFormatter.Format(
                    CultureInfo.InvariantCulture,
                    TechnicalMessages.UndoManager_Redo_CannotPerformRedoException);
                throw new InvalidOperationException(exceptionMessage);
            }

            IUndoItem redoItem = redoStack.Pop();
            // A redo returns its inverse, which goes back onto the undo stack so the step can be
            // undone again.
            undoStack.Push(redoItem.Undo());

            this.SendUndoStateChangedEvent();
        }

        /// <summary>
        /// Gets an indication whether or not it is possible to perform a redo operation.
        /// </summary>
        /// <returns>true, if it is possible to perform a redo operation, otherwise false</returns>
        public bool CanRedo()
        {
            return redoStack.Count > 0;
        }

        /// <summary>
        /// Invalidate all undo items.
        /// </summary>
        public void InvalidateUndoItems()
        {
            // Setting the flag here lets Undo know a clear happened while it was running; outside
            // Undo the flag is reset before its next use.
            invalidateDetectedDuringUndo = true;
            undoStack.Clear();
            redoStack.Clear();
            this.SendUndoStateChangedEvent();
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> instance containing all currently registered undo items in a last-in first-out order.
        /// </summary>
        public IEnumerable<IUndoItem> UndoStack
        {
            get
            {
                // Exposes the live stack, so enumerating while undoing or adding items sees the
                // changes.
                return undoStack;
            }
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> instance containing all currently registered redo items in a last-in first-out order.
        /// </summary>
        public IEnumerable<IUndoItem> RedoStack
        {
            get
            {
                return redoStack;
            }
        }

        /// <summary>
        /// Gets a <see cref="string"/> value containing the description of the topmost undo item, or an empty string if no
        /// undo items are registered.
        /// </summary>
        public string TopmostUndoItemDescription
        {
            get 
            {
                if (undoStack.Count > 0)
                {
                    return undoStack.Peek().Description;
                }
                // Empty rather than null, so bindings can show it without a null check.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a <see cref="string"/> value containing the description of the topmost redo item, or an empty string if no
        /// redo items are registered.
        /// </summary>
        public string TopmostRedoItemDescription
        {
            get 
            {
                if (redoStack.Count > 0)
                {
                    return redoStack.Peek().Description;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends the UndoStateChanged event through the Event Aggregator.
        /// </summary>
        private void SendUndoStateChangedEvent()
        {
            // Publish the UndoStateChangedEvent.
            this.eventAggregator.GetEvent<UndoStateChangedEvent>().Publish(EmptyEventArgument.Empty);
        }
    }
}
