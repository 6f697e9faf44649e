using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsatra.ApplicationFramework.Internationalization.Resources;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// A message made of other messages, one per line.
    /// </summary>
    [Serializable]
    public class CompositeRalsatraMessage : RalsatraMessageBase {
        private readonly List<RalsatraMessageBase> messages = new List<RalsatraMessageBase>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeRalsatraMessage" /> class.
        /// </summary>
        public CompositeRalsatraMessage() {
            MessageId = MessageKey.Empty;
        }

        /// <summary>Adds a message as the next line.</summary>
        public void AppendMessage(RalsatraMessageBase message) {
            messages.Add(message);
        }

        internal override string ResolveString(CultureInfo cultureInfo, bool includeId) {
            var lineBreak = Messages.MessageKeys.CompositeRalsatraMessage_LineBreak.GetText(cultureInfo);
            return string.Join(lineBreak, messages.Select(message => message.ResolveString(cultureInfo, includeId)));
        }
    }
    //--------------------------------------------------------------------
}
