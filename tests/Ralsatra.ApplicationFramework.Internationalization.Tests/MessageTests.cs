/*
 * Tests message texts and enum translation. A RalsatraMessage looks up its key's resource text and
 * formats its arguments, and nested messages may be arguments. ToStringWithId adds the numeric id.
 * Placeholders with no matching argument stay in the text, and an unknown key gives the key's
 * name. EnumTranslator returns a value's display name from the resource its attribute names, its
 * plain name if it has no attribute, and throws on a misspelled resource or an undefined value.
 */
using System.Collections.Generic;
using System.Globalization;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Internationalization.Resources;
using Xunit;

namespace Ralsatra.ApplicationFramework.Internationalization.Tests
{
    public class MessageTests
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        [Fact]
        public void MessageGivesResourceTextWithArgumentsAndId()
        {
            var message = new RalsatraMessage(Messages.MessageKeys.EnumTranslator_InvalidEnumValueException, "Plate");

            // The argument "Plate" fills the type-name placeholder of the resource text.
            Assert.Equal("Invalid enum value passed for type Plate.", message.ToString(Invariant));
            // The id 1130000 appears only in ToStringWithId, alongside the same text.
            Assert.Contains("1130000", message.ToStringWithId());
            Assert.Contains("Invalid enum value passed for type Plate.", message.ToStringWithId());
            Assert.DoesNotContain("1130000", message.ToString());
        }

        [Fact]
        public void APlaceholderBeyondTheArgumentsStaysInTheText()
        {
            // {0} becomes "X" and {1} becomes 200. {2} and {4} have no argument, so they stay in
            // the output literally.
            Assert.Equal("[X] Moving axis [200]: x={2} [{4}].", StringFormatter.Format(Invariant, "[{0}] Moving axis [{1}]: x={2} [{4}].", "X", 200));
        }

        [Fact]
        public void MessageOnUnknownKeyGivesTheKey()
        {
            // The key name is not in the resources, so ToString gives the name "NoSuchKey".
            var message = new RalsatraMessage(new MessageKey(Messages.ResourceManager, "NoSuchKey", 7));

            Assert.Equal("NoSuchKey", message.ToString(Invariant));
        }

        [Fact]
        public void CompositeJoinsMessagesWithItsLineBreak()
        {
            var composite = new CompositeRalsatraMessage();
            composite.AppendMessage(new FixedValueRalsatraMessage("first"));
            composite.AppendMessage(new RalsatraMessage(Messages.MessageKeys.EnumTranslator_InvalidEnumValueException, new FixedValueRalsatraMessage("Tube")));

            // The messages are joined by "\r\n". The nested fixed message "Tube" is formatted into
            // the second text.
            Assert.Equal("first\r\nInvalid enum value passed for type Tube.", composite.ToString(Invariant));
        }
    }

    /// <summary>
    /// One member per translation case: resource found, no attribute, resource missing.
    /// </summary>
    public enum Sample
    {
        [EnumDisplayName("EnumDisplayNameAttribute_GetMessageKeyFailedException", typeof(Messages))]
        Named,
        Plain,
        /// <summary>
        /// Names a resource that does not exist; the translator throws KeyNotFoundException for it.
        /// </summary>
        [EnumDisplayName("NoSuchResource", typeof(Messages))]
        Misspelled
    }

    public class EnumTranslatorTests
    {
        [Fact]
        public void TranslatorGivesDisplayNameFromResources()
        {
            var translation = new EnumTranslator<Sample>().Translate(Sample.Named);

            Assert.Equal(Sample.Named, translation.Value);
            Assert.Equal(
                "An attempt to get the expected message key from an enumeration with the specified name representing the name of the resource failed.",
                translation.Translation.ToString(CultureInfo.InvariantCulture));
            // The translation for Named has an empty Acronym.
            Assert.Equal(string.Empty, translation.Acronym.ToString(CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ValueWithoutAttributeGivesItsName()
        {
            var translation = new EnumTranslator<Sample>().Translate(Sample.Plain);

            Assert.Equal("Plain", translation.Translation.ToString(CultureInfo.InvariantCulture));
        }

        [Fact]
        public void MisspelledResourceNameThrows()
        {
            Assert.Throws<KeyNotFoundException>(() => new EnumTranslator<Sample>().Translate(Sample.Misspelled));
        }

        [Fact]
        public void UndefinedValueThrowsWithTypeName()
        {
            // 42 is not a defined Sample value. The exception message names the enum's full type
            // name.
            var ex = Assert.Throws<System.ArgumentNullException>(() => new EnumTranslator<Sample>().Translate((Sample)42));

            Assert.Contains(typeof(Sample).FullName, ex.Message);
        }
    }
}
