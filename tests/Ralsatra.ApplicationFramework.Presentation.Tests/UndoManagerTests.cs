/*
 * Tests the undo manager with items that each hold one int for element 0 of a shared list. An
 * item's undo writes its value and returns the opposite item, which the manager keeps for redo, so
 * undo and redo both run through OnUndo. The tests cover order, composite transactions, the depth
 * limit, errors on empty stacks, invalidation during an undo, and redo items being dropped after a
 * new action. Each test first calls TestEnvironment.CreateContainer, although it uses none of its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class UndoManagerTests
    {
        /// <summary>Sets a value in a shared list; undoing sets the previous value back.</summary>
        private class SetValueItem : UndoItem
        {
            /// <summary>
            /// Element 0 of this list is the whole state being changed.
            /// </summary>
            private readonly List<int> target;
            private readonly int value;

            public SetValueItem(List<int> target, int value)
            {
                this.target = target;
                this.value = value;
            }

            public override string Description { get { return "set " + value; } }

            /// <summary>
            /// Writes its value and returns an item holding the value it overwrote. With state 2
            /// and an item for 1, state becomes 1 and the returned item for 2 is what redo runs.
            /// </summary>
            protected override IUndoItem OnUndo()
            {
                var previous = target[0];
                target[0] = value;
                return new SetValueItem(target, previous);
            }
        }

        /// <summary>
        /// Applies the change at once and returns an item carrying the old value. The manager only
        /// records it, and its description names the value an undo restores: changing 0 to 1 gives
        /// "set 0".
        /// </summary>
        private static IUndoItem Change(List<int> state, int newValue)
        {
            var old = state[0];
            state[0] = newValue;
            return new SetValueItem(state, old);
        }

        [Fact]
        public void UndoAndRedoReplayTheChangesInOrder()
        {
            TestEnvironment.CreateContainer();
            var state = new List<int> { 0 };
            var eventAggregator = new EventAggregator();
            var published = 0;
            eventAggregator.GetEvent<UndoStateChangedEvent>().Subscribe(argument => published++);
            var manager = new UndoManager(eventAggregator, 10);
            manager.AddUndoItem(Change(state, 1));
            manager.AddUndoItem(Change(state, 2));

            // The topmost item is the one added last; it came from changing 1 to 2, so it restores
            // 1.
            Assert.Equal("set 1", manager.TopmostUndoItemDescription);
            manager.Undo();
            Assert.Equal(1, state[0]);
            manager.Undo();
            Assert.Equal(0, state[0]);
            Assert.False(manager.CanUndo());

            manager.Redo();
            Assert.Equal(1, state[0]);
            manager.Redo();
            Assert.Equal(2, state[0]);
            Assert.False(manager.CanRedo());
            Assert.True(manager.CanUndo());
            // One publication for each of the two adds, two undos and two redos.
            Assert.Equal(6, published);
        }

        [Fact]
        public void CompositeItemIsUndoneAsOneStepAndCancelDropsIt()
        {
            TestEnvironment.CreateContainer();
            var state = new List<int> { 0 };
            var manager = new UndoManager(new EventAggregator(), 10);
            // While the composite is open, added items go into it, so CanUndo stays false until
            // Commit.
            using (var transaction = manager.StartCompositeUndoItem(new CompositeUndoItem("both")))
            {
                manager.AddUndoItem(Change(state, 1));
                manager.AddUndoItem(Change(state, 2));
                Assert.False(manager.CanUndo());
                transaction.Commit();
            }

            Assert.Equal("both", manager.TopmostUndoItemDescription);
            // Reaching 0 in one step shows the parts are undone newest first: 2 to 1, then 1 to 0.
            // In the other order the state would end at 1.
            manager.Undo();
            Assert.Equal(0, state[0]);
            manager.Redo();
            Assert.Equal(2, state[0]);

            // Disposing without Commit drops the composite from the history, but state[0] stays 3
            // because Change has already written it.
            using (manager.StartCompositeUndoItem(new CompositeUndoItem("dropped")))
            {
                manager.AddUndoItem(Change(state, 3));
            }

            Assert.Equal("both", manager.TopmostUndoItemDescription);
        }

        [Fact]
        public void DepthLimitKeepsTheNewestItems()
        {
            TestEnvironment.CreateContainer();
            var state = new List<int> { 0 };
            // With depth 2, three changes produce the items "set 0", "set 1" and "set 2", but only
            // the newest two are kept, listed top first. Two undos therefore stop at 1, and the
            // state can no longer return to 0.
            var manager = new UndoManager(new EventAggregator(), 2);
            for (int i = 1; i <= 3; i++)
            {
                manager.AddUndoItem(Change(state, i));
            }

            Assert.Equal(new[] { "set 2", "set 1" }, manager.UndoStack.Select(item => item.Description));
            manager.Undo();
            manager.Undo();
            Assert.Equal(1, state[0]);
            Assert.False(manager.CanUndo());
        }

        [Fact]
        public void UndoOnAnEmptyStackAndNestedCompositesThrow()
        {
            TestEnvironment.CreateContainer();
            var manager = new UndoManager(new EventAggregator(), 10);

            Assert.Throws<InvalidOperationException>(() => manager.Undo());
            Assert.Throws<InvalidOperationException>(() => manager.Redo());
            // This composite is never disposed, so it is still open when the next one is started.
            manager.StartCompositeUndoItem(new CompositeUndoItem("outer"));
            Assert.Throws<InvalidOperationException>(() => manager.StartCompositeUndoItem(new CompositeUndoItem("inner")));
        }

        [Fact]
        public void InvalidatingDuringAnUndoLeavesBothStacksEmpty()
        {
            TestEnvironment.CreateContainer();
            var manager = new UndoManager(new EventAggregator(), 10);
            // Its undo clears both stacks and returns itself. The empty redo stack afterwards
            // shows that the returned item is not kept after the invalidation.
            manager.AddUndoItem(new InvalidatingItem(manager));

            manager.Undo();

            Assert.False(manager.CanUndo());
            Assert.False(manager.CanRedo());
        }

        [Fact]
        public void ANewActionAfterAnUndoDiscardsTheRedoItems()
        {
            TestEnvironment.CreateContainer();
            var state = new List<int> { 0 };
            var manager = new UndoManager(new EventAggregator(), 10);
            manager.AddUndoItem(Change(state, 1));
            manager.AddUndoItem(Change(state, 2));
            manager.Undo();

            // After the undo the state is 1 and the redo stack holds the item for 2. The new
            // change to 5 clears that redo stack and records an item restoring 1.
            manager.AddUndoItem(Change(state, 5));

            Assert.False(manager.CanRedo());
            manager.Undo();
            Assert.Equal(1, state[0]);
        }

        private class InvalidatingItem : UndoItem
        {
            private readonly IUndoManager manager;

            public InvalidatingItem(IUndoManager manager) { this.manager = manager; }

            public override string Description { get { return "invalidating"; } }

            protected override IUndoItem OnUndo()
            {
                manager.InvalidateUndoItems();
                return this;
            }
        }
    }
}
