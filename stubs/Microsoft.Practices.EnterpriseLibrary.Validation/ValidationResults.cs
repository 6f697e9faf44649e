// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults (not served):
// the results of one validation; valid when it holds none.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The results of a validation.
    /// </summary>
    [Serializable]
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        /// <summary>Gets the number of results.</summary>
        public int Count
        {
            get { return this.results.Count; }
        }

        /// <summary>Gets a value indicating whether no rule is broken.</summary>
        public bool IsValid
        {
            get { return this.results.Count == 0; }
        }

        /// <summary>
        /// Adds a result.
        /// </summary>
        /// <param name="validationResult">The result.</param>
        public void AddResult(ValidationResult validationResult)
        {
            this.results.Add(validationResult);
        }

        /// <summary>
        /// Adds all the given results.
        /// </summary>
        /// <param name="sourceValidationResults">The results.</param>
        public void AddAllResults(IEnumerable<ValidationResult> sourceValidationResults)
        {
            this.results.AddRange(sourceValidationResults);
        }

        /// <inheritdoc/>
        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return this.results.GetEnumerator();
        }

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
