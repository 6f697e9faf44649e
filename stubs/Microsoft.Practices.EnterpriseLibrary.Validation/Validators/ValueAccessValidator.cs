// Part of the Enterprise Library Validation stand-in (not served): reads a member value through its ValueAccess
// and checks it with the member's validator, as Enterprise Library's ValueAccessValidator does.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Validates a member value read through a <see cref="ValueAccess"/>.
    /// </summary>
    internal class ValueAccessValidator : Validator
    {
        private readonly ValueAccess valueAccess;
        private readonly Validator valueValidator;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueAccessValidator"/> class.
        /// </summary>
        /// <param name="valueAccess">Reads the value.</param>
        /// <param name="valueValidator">Checks the value.</param>
        public ValueAccessValidator(ValueAccess valueAccess, Validator valueValidator)
        {
            this.valueAccess = valueAccess;
            this.valueValidator = valueValidator;
        }

        /// <inheritdoc/>
        internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            object value;
            string valueAccessFailureMessage;
            if (this.valueAccess.GetValue(objectToValidate, out value, out valueAccessFailureMessage))
            {
                this.valueValidator.DoValidate(value, objectToValidate, this.valueAccess.Key, validationResults);
            }
            else
            {
                validationResults.AddResult(new ValidationResult(valueAccessFailureMessage, currentTarget, this.valueAccess.Key, null, this));
            }
        }
    }
}
