// Part of the Enterprise Library Validation stand-in (not served): runs one [SelfValidation] method of the
// validated object, as Enterprise Library's SelfValidationValidator does.
using System;
using System.Globalization;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Calls a self-validation method on the validated object.
    /// </summary>
    internal class SelfValidationValidator : Validator
    {
        private readonly MethodInfo methodInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelfValidationValidator"/> class.
        /// </summary>
        /// <param name="methodInfo">The method, of the form void M(ValidationResults).</param>
        public SelfValidationValidator(MethodInfo methodInfo)
        {
            this.methodInfo = methodInfo;
        }

        /// <inheritdoc/>
        internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null || !this.methodInfo.DeclaringType.IsInstanceOfType(objectToValidate))
            {
                validationResults.AddResult(new ValidationResult(
                    string.Format(CultureInfo.InvariantCulture, "The self-validation method {0}.{1} cannot run on this target.", this.methodInfo.DeclaringType.Name, this.methodInfo.Name),
                    currentTarget,
                    key,
                    null,
                    this));
                return;
            }

            try
            {
                this.methodInfo.Invoke(objectToValidate, new object[] { validationResults });
            }
            catch (TargetInvocationException ex)
            {
                // As in Enterprise Library, a method that throws is reported as a broken rule.
                validationResults.AddResult(new ValidationResult(
                    string.Format(CultureInfo.InvariantCulture, "The self-validation method {0}.{1} threw: {2}", this.methodInfo.DeclaringType.Name, this.methodInfo.Name, (ex.InnerException ?? ex).Message),
                    currentTarget,
                    key,
                    null,
                    this));
            }
        }
    }
}
