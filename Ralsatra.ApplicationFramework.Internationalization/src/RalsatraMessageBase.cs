using System.Dynamic;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// This is the base class for the various types of Ralsatra messages implementations.
    /// </summary>
    [System.Serializable]
    public abstract class RalsatraMessageBase {
        /// <summary>
        /// Resolves the message into a string using the specified culture and optionally
        /// including the message Id as part of the string.
        /// </summary>
        /// <param name="cultureInfo"> The culture info. </param>
        /// <param name="includeId">   true to include, false to exclude the identifier. </param>
        /// <returns>
        /// The resolved string.
        /// </returns>
        internal abstract string ResolveString(System.Globalization.CultureInfo cultureInfo, bool includeId);


        /// <summary>
        /// Gets the unique identifier for the message.
        /// </summary>
        /// <value>
        /// The message identifier.
        /// </value>
        public MessageKey MessageId { get; protected set; }

        /// <summary>Resolves the message into a string using the specified culture.</summary>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns>The resolved string.</returns>
        public string ToString(System.Globalization.CultureInfo cultureInfo) {
            // Uses the culture the caller passes rather than a thread culture, and never adds the
            // Id, so the text is the same on any thread for a given culture.
            return ResolveString(cultureInfo, false);
        }

        /// <summary>
        /// Resolves the message into a string using the user interface culture. This is meant to be
        /// used when displaying text on a user interface.
        /// </summary>
        /// <returns>
        /// The resolved string.
        /// </returns>
        public string ToStringUI() {
            // CurrentUICulture picks the language the user reads; it can differ from
            // CurrentCulture, which governs formatting, so the two overloads may resolve to
            // different text.
            return ResolveString(System.Globalization.CultureInfo.CurrentUICulture, false);
        }

        /// <summary>Resolves the message into a string using the current culture..</summary>
        /// <returns>The string with the resolved text.</returns>
        public override string ToString() {
            // Plain ToString follows CurrentCulture, not the UI culture; callers building
            // user-facing text should use ToStringUI instead.
            return ResolveString(System.Globalization.CultureInfo.CurrentCulture, false);
        }

        /// <summary>
        /// Resolves the message into a string using the user interface culture including the Id of the message.
        /// </summary>
        /// <returns>
        /// The resolved string.
        /// </returns>
        public string ToStringUIWithId() {
            // Same culture as ToStringUI; only the includeId flag differs, and how the Id is
            // placed in the text is left to each subclass.
            return ResolveString(System.Globalization.CultureInfo.CurrentUICulture, true);
        }

        /// <summary>
        /// Resolves the message into a string using the current culture including the Id of the message.
        /// </summary>
        /// <returns>
        /// The string with the resolved text.
        /// </returns>
        public string ToStringWithId() {
            // Pairs with ToString: current culture, with the Id, so the two differ only by the Id.
            return ResolveString(System.Globalization.CultureInfo.CurrentCulture, true);
        }

    }
    //--------------------------------------------------------------------
}
