namespace Ralsatra.ApplicationFramework.Presentation.Undo
{
    /// <summary>
    /// An undo item made of several items that are undone together.
    /// </summary>
    public interface ICompositeUndoItem : IUndoItem
    {
        void AddUndoItem(IUndoItem undoItem);
    }
}
