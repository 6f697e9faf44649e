namespace DraviTec.CoreEngine.Infrastructure.Resources
{
    /// <summary>
    /// The part's own messages. The exception classes import this namespace; the texts they show
    /// come from DraviTec.Common.ObjectModel.Resources, so nothing is read from here.
    /// </summary>
    internal static class Messages
    {
    }
}
