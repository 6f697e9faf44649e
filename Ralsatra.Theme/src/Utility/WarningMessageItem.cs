namespace Ralsatra.Theme.Utility
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// A warning in a view's message list.
    /// </summary>
    public class WarningMessageItem : MessageItem
    {
        public WarningMessageItem(RalsatraMessageBase ralsatraMessage)
            : base(ralsatraMessage)
        {
        }
    }
}
