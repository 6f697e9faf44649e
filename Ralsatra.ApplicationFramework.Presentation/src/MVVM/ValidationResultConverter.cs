namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Ralsatra.Theme.Utility;

    /// <summary>
    /// The validation result converter.
    /// </summary>
    public static class ValidationResultConverter
    {
        /// <summary>
        /// Converts the validation results to a message item.
        /// </summary>
        /// <param name="validationResults">The validation results to convert.</param>
        /// <returns>Collection of validation results as a message item.</returns>
        public static IEnumerable<MessageItem> ConvertToMessageItems(this ValidationResults validationResults)
        {
            // The selection is lazy, so every enumeration of the result creates new message items.
            // An empty result set yields an empty sequence rather than null.
            return validationResults.Select(ConvertToMessageItem);
        }

        /// <summary>
        /// Converts the validation result to a message item.
        /// </summary>
        /// <param name="validationResult">The validation result to convert.</param>
        /// <returns>A message item.</returns>
        public static MessageItem ConvertToMessageItem(this ValidationResult validationResult)
        {
            // The tag match is case-sensitive and exact. A null tag, or one such as "warning",
            // falls to the default branch.
            switch (validationResult.Tag)
            {
                case "Warning":
                    return new WarningMessageItem(validationResult.LazyResolvedMessage);
                case "Error":
                    return new ErrorMessageItem(validationResult.LazyResolvedMessage);
                default:
                    // Any tag other than exactly "Warning" or "Error" is shown as a validation
                    // error.
                    return new ValidationErrorMessageItem(validationResult.LazyResolvedMessage);
            }
        }
    }
}
