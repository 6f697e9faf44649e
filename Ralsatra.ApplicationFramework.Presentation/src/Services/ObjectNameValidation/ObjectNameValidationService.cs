/*
 * Checks a name against three patterns in a fixed order: reserved names, invalid characters, then
 * leading or trailing whitespace. The first match throws a RalsatraException whose message carries
 * @object. If none match, the method returns normally.
 */
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using static Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace Ralsatra.ApplicationFramework.Presentation.Services.ObjectNameValidation
{
    /// <inheritdoc />
    public class ObjectNameValidationService : IObjectNameValidationService
    {
        /// <inheritdoc />
        public void Validate(string name, string @object)
        {
            // Only the first failing check is reported, so a name that fails several checks gets
            // the reserved-name message.
            if (FileHandlingRegex.InvalidFileNamesRegex.IsMatch(name))
            {
                var message = new RalsatraMessage(MessageKeys.ObjectNameValidator_ReservedNames, @object);
                throw new RalsatraException(message);
            }

            if (FileHandlingRegex.InvalidFileNameCharactersRegex.IsMatch(name))
            {
                var message = new RalsatraMessage(MessageKeys.ObjectNameValidator_InvalidCharacters, @object);
                throw new RalsatraException(message);
            }

            if (FileHandlingRegex.LeadingOrTrailingWhiteSpaces.IsMatch(name))
            {
                var message = new RalsatraMessage(MessageKeys.ObjectNameValidator_LeadingOrTrailingWhitespaces, @object);
                throw new RalsatraException(message);
            }
        }
    }
}
