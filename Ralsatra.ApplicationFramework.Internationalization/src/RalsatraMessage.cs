using System;
using System.Globalization;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// A message whose text is read from its key's resources in the culture asked for and
    /// formatted with its arguments.
    /// </summary>
    [Serializable]
    public class RalsatraMessage : RalsatraMessageBase {
        private readonly object[] arguments;

        /// <summary>
        /// Initializes a new instance of the <see cref="RalsatraMessage" /> class.
        /// </summary>
        public RalsatraMessage(MessageKey messageKey, params object[] arguments) {
            MessageId = messageKey;
            this.arguments = arguments ?? new object[0];
        }

        internal override string ResolveString(CultureInfo cultureInfo, bool includeId) {
            // Arguments that are messages themselves are resolved in the same culture.
            var resolvedArguments = new object[arguments.Length];
            for (int i = 0; i < arguments.Length; i++) {
                var message = arguments[i] as RalsatraMessageBase;
                resolvedArguments[i] = message != null ? message.ResolveString(cultureInfo, false) : arguments[i];
            }

            var text = StringFormatter.Format(cultureInfo, MessageId.GetText(cultureInfo), resolvedArguments);
            return includeId ? StringFormatter.Format(cultureInfo, "{0}: {1}", MessageId.Id, text) : text;
        }
    }
    //--------------------------------------------------------------------
}
