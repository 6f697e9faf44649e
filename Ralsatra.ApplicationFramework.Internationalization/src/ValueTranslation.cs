using System;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// A value with the message that names it on the user interface and its acronym.
    /// </summary>
    public class ValueTranslation<T> {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTranslation{T}" /> class.
        /// </summary>
        public ValueTranslation(T value, RalsatraMessageBase translation, RalsatraMessageBase acronym) {
            Value = value;
            Translation = translation;
            Acronym = acronym;
        }

        /// <summary>Gets the value.</summary>
        public T Value { get; private set; }

        /// <summary>Gets the message that names the value.</summary>
        public RalsatraMessageBase Translation { get; private set; }

        /// <summary>Gets the message that gives the acronym of the value.</summary>
        public RalsatraMessageBase Acronym { get; private set; }

        /// <summary>Returns the name of the value in the user interface culture.</summary>
        public override string ToString() {
            return Translation.ToStringUI();
        }
    }
    //--------------------------------------------------------------------
}
