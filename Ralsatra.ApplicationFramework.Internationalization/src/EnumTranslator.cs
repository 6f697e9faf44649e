/*
 * Turns each value of the enumeration type T into a display name message and an acronym message by
 * reading field metadata through reflection. TranslateEnumValue finds the value's field and uses
 * its EnumDisplayNameAttribute to resolve message keys. Without the attribute, it passes the field
 * name through with an empty acronym. Translate handles one value per call, while TranslationList
 * translates every value once and caches the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    public class EnumTranslator<T> where T : struct {

        // This member holds the cached list of translations for all enumeration values.
        private IList<ValueTranslation<T>> translationList;

        // This is the type passed in that represents the enumeration.
        private readonly Type enumType;

        public EnumTranslator() {
            this.enumType = typeof(T);
        }

        //--------------------------------------------------------------------
        private Tuple<RalsatraMessageBase, RalsatraMessageBase> TranslateEnumValue(Object enumValue) {
            Tuple<RalsatraMessageBase, RalsatraMessageBase> result;

            // ToString yields the field name only for a single declared value, so an undeclared
            // number (such as 42) or a combined flags value yields no field and the exception
            // below is raised.
            var fieldInfo = this.enumType.GetField(enumValue.ToString());
            if (fieldInfo == null) {
                var msg = StringFormatter.Format(CultureInfo.InvariantCulture, Resources.Messages.EnumTranslator_InvalidEnumValueException, enumType.FullName);
                throw new ArgumentNullException("fieldInfo", msg);
            }

            var attributes = fieldInfo.GetCustomAttributes(typeof(EnumDisplayNameAttribute), false);


            // FirstOrDefault returns null when the field has no attribute, which selects the
            // fallback branch.
            var translator = (attributes.FirstOrDefault()) as EnumDisplayNameAttribute;
            if (translator != null) {
                // The acronym key is MessageKey.Empty when no acronym resource name is set, and
                // either key lookup throws KeyNotFoundException if the resource type lacks that
                // property.
                result = new Tuple<RalsatraMessageBase, RalsatraMessageBase>(new RalsatraMessage(translator.GetMessageKey()), new RalsatraMessage(translator.GetAcronymMessageKey()));
            }
            // If there is no display name attribute specified then just use the enum name.
            // Basically pass it through unaltered.
            else {
                result = new Tuple<RalsatraMessageBase, RalsatraMessageBase>(new FixedValueRalsatraMessage(Enum.GetName(this.enumType, enumValue)), new EmptyRalsatraMessage());
            }

            return result;
        }

        //--------------------------------------------------------------------
        public ValueTranslation<T> Translate(T enumValue) {
            var translation = TranslateEnumValue(enumValue);
            return new ValueTranslation<T>(enumValue, translation.Item1, translation.Item2);
        }

        //--------------------------------------------------------------------
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006", Justification = "A nested generic is fine here.")]
        public IList<ValueTranslation<T>> TranslationList {
            get {
                // The list is built on first access only and then reused, so later calls skip
                // reflection.
                if (translationList == null) {
                    translationList = new List<ValueTranslation<T>>();
                    // Enum.GetValues throws if T is a struct but not an enum, and returns values
                    // in ascending unsigned order.
                    var enums = Enum.GetValues(enumType);
                    foreach (T enumValue in enums) {
                        var translation = TranslateEnumValue(enumValue);
                        translationList.Add(new ValueTranslation<T>(enumValue, translation.Item1, translation.Item2));
                    }
                }
                return translationList;
            }
        }

    }
    //--------------------------------------------------------------------
}
