using System;
using System.Globalization;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// A message without text.
    /// </summary>
    [Serializable]
    public class EmptyRalsatraMessage : RalsatraMessageBase {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyRalsatraMessage" /> class.
        /// </summary>
        public EmptyRalsatraMessage() {
            MessageId = MessageKey.Empty;
        }

        internal override string ResolveString(CultureInfo cultureInfo, bool includeId) {
            return string.Empty;
        }
    }
    //--------------------------------------------------------------------
}
