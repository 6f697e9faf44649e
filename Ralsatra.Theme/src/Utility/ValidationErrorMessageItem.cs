namespace Ralsatra.Theme.Utility
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// A validation error in a view's message list.
    /// </summary>
    public class ValidationErrorMessageItem : MessageItem
    {
        public ValidationErrorMessageItem(RalsatraMessageBase ralsatraMessage)
            : base(ralsatraMessage)
        {
        }
    }
}
