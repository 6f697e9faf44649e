// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.ValidationFactory (not served):
// builds the validator of a type from its attributes. A type marked [HasSelfValidation] gets one validator per
// instance method of the form "void M(ValidationResults)" marked [SelfValidation], public or not, declared on the
// type or inherited (inherited private ones excepted), as Enterprise Library finds them. [HasSelfValidation] is
// read from the type itself, not from its base classes. The code declares no other validator attributes.
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Builds validators for types.
    /// </summary>
    public static class ValidationFactory
    {
        /// <summary>
        /// Creates the validator for a type.
        /// </summary>
        /// <param name="targetType">The type.</param>
        /// <returns>The validator; it runs every self-validation method of the type.</returns>
        public static Validator CreateValidator(Type targetType)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }

            if (!targetType.IsDefined(typeof(HasSelfValidationAttribute), false))
            {
                return new AndCompositeValidator();
            }

            var selfValidators = targetType
                .GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(m => m.ReturnType == typeof(void)
                            && m.GetParameters().Length == 1
                            && m.GetParameters()[0].ParameterType == typeof(ValidationResults)
                            && m.IsDefined(typeof(SelfValidationAttribute), false))
                .Select(m => (Validator)new SelfValidationValidator(m))
                .ToArray();

            return new AndCompositeValidator(selfValidators);
        }
    }
}
