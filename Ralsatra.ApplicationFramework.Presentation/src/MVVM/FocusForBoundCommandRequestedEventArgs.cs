using System;
using System.Windows.Input;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Provides the event data for the <see cref="IViewModel.FocusForBoundCommandRequested"/> event.
    /// </summary>
    public class FocusForBoundCommandRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FocusForBoundCommandRequestedEventArgs"/> class.
        /// </summary>
        /// <param name="command"> The command for the GUI element. </param>
        public FocusForBoundCommandRequestedEventArgs(ICommand command)
        {
            // The receiver finds the element to focus by matching this command against the
            // commands bound to its elements.
            Command = command;
        }

        /// <summary>
        /// Gets the command that is bound to the UI element that shall get the focus.
        /// </summary>
        public ICommand Command { get; private set; }
    }
}
