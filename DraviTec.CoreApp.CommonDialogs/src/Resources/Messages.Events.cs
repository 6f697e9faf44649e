/*
 * Exposes two message keys for the OK and Cancel answers, each bound to Messages.ResourceManager
 * and one resource name.
 */
namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The texts of the user's answers that the close-application behaviour logs.
    /// </summary>
    public partial class Messages
    {
        public static class Events
        {
            public static class MessageKeys
            {
                /// <summary>
                /// Created once when MessageKeys is first initialized, so every read of the
                /// properties returns these same instances.
                /// </summary>
                private static MessageKey _oK_lbl = new MessageKey(Messages.ResourceManager, "OK_lbl");
                private static MessageKey _cancel_lbl = new MessageKey(Messages.ResourceManager, "Cancel_lbl");

                public static MessageKey OK_lbl
                {
                    get { return _oK_lbl; }
                }

                public static MessageKey Cancel_lbl
                {
                    get { return _cancel_lbl; }
                }
            }
        }
    }
}
