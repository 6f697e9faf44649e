// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.PropertyValidationFactory
// (not served): builds the validator of one property, reading the value through the given MemberValueAccessBuilder.
// The rules of a property come from the value validator attributes on it; this code puts none on its properties
// (its rules are [SelfValidation] methods), so the stand-in defines no such attribute and a property's own rule set
// is empty. What remains is Enterprise Library's value access check: a value that cannot be read is reported under
// the accessor's key.
using System;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Builds property validators.
    /// </summary>
    public static class PropertyValidationFactory
    {
        /// <summary>
        /// Gets the validator for a property.
        /// </summary>
        /// <param name="type">The type that declares the rules.</param>
        /// <param name="propertyInfo">The property.</param>
        /// <param name="ruleset">The rule set; only the default (empty) rule set exists.</param>
        /// <param name="validationSpecificationSource">Where the rules are read from.</param>
        /// <param name="memberValueAccessBuilder">Builds the accessor that reads the value.</param>
        /// <returns>The validator.</returns>
        public static Validator GetPropertyValidator(
            Type type,
            PropertyInfo propertyInfo,
            string ruleset,
            ValidationSpecificationSource validationSpecificationSource,
            MemberValueAccessBuilder memberValueAccessBuilder)
        {
            if (propertyInfo == null)
            {
                throw new ArgumentNullException("propertyInfo");
            }

            if (memberValueAccessBuilder == null)
            {
                throw new ArgumentNullException("memberValueAccessBuilder");
            }

            return new ValueAccessValidator(memberValueAccessBuilder.GetPropertyValueAccess(propertyInfo), new AndCompositeValidator());
        }
    }
}
