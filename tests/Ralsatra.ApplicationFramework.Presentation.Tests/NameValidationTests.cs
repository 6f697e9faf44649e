/*
 * Checks two name validators. ObjectNameValidationService throws RalsatraException for reserved
 * device names, even with an extension, for characters such as colon or backslash, and for leading
 * or trailing blanks. New folder names go through FileHandlingRegex and through the validation
 * attributes on FolderNameContext read by the Enterprise Library ValidationFactory. Each bad
 * folder name gives exactly one result, carrying a message key.
 */
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
using Ralsatra.ApplicationFramework.Presentation.Services.ObjectNameValidation;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class NameValidationTests
    {
        [Theory]
        [InlineData("CON")]
        [InlineData("lpt1.txt")]
        [InlineData("plate:1")]
        [InlineData("a\\b")]
        [InlineData(" plate")]
        [InlineData("plate ")]
        public void ObjectNameValidationRefusesBadNames(string name)
        {
            var service = new ObjectNameValidationService();

            Assert.Throws<RalsatraException>(() => service.Validate(name, "Plate"));
        }

        [Fact]
        public void ObjectNameValidationAcceptsAnOrdinaryName()
        {
            // Passes if no exception is thrown: blanks, parentheses and dots inside a name are
            // accepted.
            new ObjectNameValidationService().Validate("Plate 1 (copy).v2", "Plate");
        }

        [Fact]
        public void FolderNamesMayNotBeDotsOrReservedNames()
        {
            Assert.True(FileHandlingRegex.InvalidFolderNamesRegex.IsMatch(".."));
            Assert.True(FileHandlingRegex.InvalidFolderNamesRegex.IsMatch("aux"));
            // "console" only begins with the reserved "con", so the pattern is not matched by a
            // reserved name at the start of a longer one.
            Assert.False(FileHandlingRegex.InvalidFolderNamesRegex.IsMatch("console"));
            Assert.True(FileHandlingRegex.InvalidFolderNameCharactersRegex.IsMatch("a?b"));
        }
    
        [Theory]
        [InlineData("", "NewFolderDialog_EnterFolderName_msg")]
        [InlineData(" aux ", "NewFolderDialog_ReservedDeviceName_msg")]
        [InlineData("a*b", "NewFolderDialog_SpecialChar_msg")]
        [InlineData("abcdefghijk", "NewFolderDialog_FoldernameTooLong_msg")]
        public void NewFolderNameIsCheckedByItsContext(string name, string expectedMessage)
        {
            // The constructor argument works as the length limit: "abcdefghijk" has 11 characters
            // and fails, while "Run 12" has 6 and passes.
            var context = new FolderNameContext(10) { FolderName = name };

            var results = ValidationFactory.CreateValidator(typeof(FolderNameContext)).Validate(context);

            // Single also checks that a bad name yields one result, not several. For example, the
            // empty name only reports the enter-name message, and blanks around "aux" do not keep
            // it from being reported as reserved.
            Assert.Equal(expectedMessage, results.Single().Message);
        }

        [Fact]
        public void ValidNewFolderNameGivesNoResult()
        {
            var context = new FolderNameContext(10) { FolderName = "Run 12" };

            Assert.True(ValidationFactory.CreateValidator(typeof(FolderNameContext)).Validate(context).IsValid);
        }
    }
}
