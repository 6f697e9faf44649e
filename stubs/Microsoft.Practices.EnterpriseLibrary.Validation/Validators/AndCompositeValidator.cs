// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.Validators.AndCompositeValidator
// (not served): runs every validator it holds; the value is valid only when all of them pass.
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Combines validators so that all of them must pass.
    /// </summary>
    public class AndCompositeValidator : Validator
    {
        private readonly List<Validator> validators;

        /// <summary>
        /// Initializes a new instance of the <see cref="AndCompositeValidator"/> class.
        /// </summary>
        /// <param name="validators">The validators to run.</param>
        public AndCompositeValidator(params Validator[] validators)
        {
            this.validators = new List<Validator>(validators);
        }

        /// <inheritdoc/>
        internal override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            foreach (var validator in this.validators)
            {
                validator.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }
        }
    }
}
