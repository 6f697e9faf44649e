using System;
using System.Globalization;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// A message with a text that is already given; it reads the same in every culture and has
    /// no id.
    /// </summary>
    [Serializable]
    public class FixedValueRalsatraMessage : RalsatraMessageBase {
        private readonly string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedValueRalsatraMessage" /> class.
        /// </summary>
        public FixedValueRalsatraMessage(string value) {
            this.value = value;
            MessageId = MessageKey.Empty;
        }

        internal override string ResolveString(CultureInfo cultureInfo, bool includeId) {
            return value;
        }
    }
    //--------------------------------------------------------------------
}
