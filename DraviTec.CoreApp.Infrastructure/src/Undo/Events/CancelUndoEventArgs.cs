namespace DraviTec.CoreApp.Infrastructure.Undo.Events
{
    /// <summary>
    /// The argument of the <see cref="CancelUndoEvent" />.
    /// </summary>
    public class CancelUndoEventArgs
    {
        public CancelUndoEventArgs(bool canCancelUndoRedo)
        {
            this.CanCancelUndoRedo = canCancelUndoRedo;
        }

        public bool CanCancelUndoRedo { get; set; }
    }
}
