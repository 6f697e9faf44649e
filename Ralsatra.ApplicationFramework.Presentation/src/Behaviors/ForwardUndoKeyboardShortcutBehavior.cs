/*
 * Turns Ctrl+Z and Ctrl+Y pressed in the attached window into Undo and Redo calls on the
 * IUndoManager from the service locator. KeyDown is hooked on attach and unhooked on detach.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Presentation.Undo;

namespace Ralsatra.ApplicationFramework.Presentation.Behaviors
{
    /// <summary>
    /// Forwards undo/redo keyboard shortcuts (Ctrl+Z/Ctrl+Y) to the undo manager service.
    /// </summary>
    public class ForwardUndoKeyboardShortcutBehavior : Behavior<Window>
    {
        private IUndoManager undoManager;

        /// <summary>
        /// Resolved on the first key press and then cached, so the service locator only has to
        /// supply the undo manager once a key is pressed.
        /// </summary>
        private IUndoManager UndoManager
        {
            get
            {
                if (undoManager == null)
                {
                    undoManager = ServiceLocator.Current.GetInstance<IUndoManager>();
                }
                return undoManager;
            }
        }

        private static bool IsUndoKeyboardShortcutPressed(KeyEventArgs e)
        {
            // The modifiers must equal Control exactly, so Ctrl+Shift+Z or Ctrl+Alt+Z do not count
            // as undo.
            return e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.KeyboardDevice.IsKeyDown(Key.Z);
        }

        private static bool IsRedoKeyboardShortcutPressed(KeyEventArgs e)
        {
            return e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.KeyboardDevice.IsKeyDown(Key.Y);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsUndoKeyboardShortcutPressed(e) && UndoManager.CanUndo())
            {
                UndoManager.Undo();
                // Marking the event handled happens only when an undo or redo was actually
                // performed; if CanUndo is false, the key continues through normal processing.
                e.Handled = true;
            }

            if (IsRedoKeyboardShortcutPressed(e) && UndoManager.CanRedo())
            {
                UndoManager.Redo();
                e.Handled = true;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.KeyDown += Window_KeyDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.KeyDown -= Window_KeyDown;
        }
    }
}
