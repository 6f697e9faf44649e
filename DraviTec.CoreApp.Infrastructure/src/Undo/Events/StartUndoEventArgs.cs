using System;

namespace DraviTec.CoreApp.Infrastructure.Undo.Events
{
    /// <summary>
    /// The argument of the <see cref="StartUndoEvent" />.
    /// </summary>
    public class StartUndoEventArgs
    {
        public StartUndoEventArgs(Type undoType)
        {
            this.UndoType = undoType;
        }

        public Type UndoType { get; set; }
    }
}
