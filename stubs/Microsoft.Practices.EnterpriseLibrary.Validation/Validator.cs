// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.Validator (not served):
// checks an object and reports each broken rule as a ValidationResult.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Checks objects against rules.
    /// </summary>
    public abstract class Validator
    {
        /// <summary>
        /// Validates the target.
        /// </summary>
        /// <param name="target">The object to validate.</param>
        /// <returns>The results; empty when the target is valid.</returns>
        public ValidationResults Validate(object target)
        {
            var results = new ValidationResults();
            this.DoValidate(target, target, null, results);
            return results;
        }

        /// <summary>
        /// Validates a value and adds the broken rules to the results.
        /// </summary>
        /// <param name="objectToValidate">The value to check.</param>
        /// <param name="currentTarget">The object the value belongs to.</param>
        /// <param name="key">The member the value comes from.</param>
        /// <param name="validationResults">The results to add to.</param>
        internal abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }
}
