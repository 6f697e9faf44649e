using System;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Linq;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// The Ralsatra composite command inherits from Microsoft.Practices.Composite.Presentation.Commands.CompositeCommand
    /// </summary>
    public class RalsatraCompositeCommand : CompositeCommand
    {
        /// <summary>
        /// Registered commands that are not IRalsatraCommand are ignored by the visibility check.
        /// </summary>
        private static Func<IRalsatraCommand, bool> allCommandsAreVisible = new Func<IRalsatraCommand, bool>(command => command.IsVisible);

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsVisible
        {
            get
            {
                // The composite is visible only if every Ralsatra command is visible. With no such
                // commands registered, All returns true.
                return this.RegisteredCommands.OfType<IRalsatraCommand>().All(allCommandsAreVisible);
            }
        }
    }
}
