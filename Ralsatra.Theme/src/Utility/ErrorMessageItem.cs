namespace Ralsatra.Theme.Utility
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// An error in a view's message list.
    /// </summary>
    public class ErrorMessageItem : MessageItem
    {
        public ErrorMessageItem(RalsatraMessageBase ralsatraMessage)
            : base(ralsatraMessage)
        {
        }
    }
}
