namespace Ralsatra.Theme.Utility
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// A message shown in a view's message list; the subclass tells its kind.
    /// </summary>
    public abstract class MessageItem
    {
        protected MessageItem(RalsatraMessageBase ralsatraMessage)
        {
            RalsatraMessage = ralsatraMessage;
        }

        public RalsatraMessageBase RalsatraMessage { get; private set; }
    }
}
