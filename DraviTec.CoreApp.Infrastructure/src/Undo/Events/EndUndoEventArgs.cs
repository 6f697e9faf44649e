using System;

namespace DraviTec.CoreApp.Infrastructure.Undo.Events
{
    /// <summary>
    /// The argument of the <see cref="EndUndoEvent" />.
    /// </summary>
    public class EndUndoEventArgs
    {
        public EndUndoEventArgs(Type undoType)
        {
            this.UndoType = undoType;
        }

        public Type UndoType { get; set; }
    }
}
