using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Ralsatra.GalteLin;
using System.Diagnostics.CodeAnalysis;

namespace Ralsatra.ApplicationFramework.Foundation.Model
{
    /// <summary>
    /// This abstract model gives access to a call to the enterprise library to retrieve the validations from the
    /// self validation annotations set in a model.
    /// 
    /// These per model validations contain for example the rules for notation in a Wp or Sector Detail in a
    /// Sector Design in one unit cell.
    /// 
    /// This is the superclass for all classes that represent our model and that contain a to be validated self
    /// validation annotation.
    /// </summary>
    [Serializable]
    public abstract class ValidationBase : PropertyChangedBase, IDataErrorInfo
	{
        #region privates

        /// <summary>
        /// Not serialized, so a deserialized copy starts with no external results; the property
        /// below recreates the dictionary on first use.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, ValidationResults> externalValidationResults;

        private Dictionary<string, ValidationResults> ExternalValidationResults
        {
            get
            {
                if (this.externalValidationResults == null)
                {
                    this.externalValidationResults = new Dictionary<string, ValidationResults>();
                }

                return this.externalValidationResults;
            }
        }

        /// <summary>
        /// Not serialized, for the same reason as the external results; the list is recreated on
        /// first read.
        /// </summary>
        [NonSerialized]
        private List<string> previousPropertiesInErrorState;
        
        private List<string> PreviousPropertiesInErrorState
        {
            get
            {
                if (this.previousPropertiesInErrorState == null)
                {
                    this.previousPropertiesInErrorState = new List<string>();
                }

                return this.previousPropertiesInErrorState;
            }
        }

        /// <summary>
        /// Set only while notices for fields that are no longer in error are being raised, so the
        /// indexer calls those notices trigger return at once instead of validating again.
        /// </summary>
        [NonSerialized]
        private bool isResettingValidation;

        #endregion

        #region Interactions with ENTLib validation.

        /// <summary>
        /// Call to the ENTLib validator to perform the validation
        /// </summary>
        /// <returns>the validation results, if there are any results to be returned.</returns>
        public ValidationResults Validate()
        {
            // When validation is turned off the method returns null, not an empty set.
            if (this.IsValidationActive())
            {
                ValidationResults results = this.SimpleValidation();
                this.ComplexValidation(results);
                return results;
            }

            return null;
        }

        public bool IsValid()
        {
            if (this.IsValidationActive())
            {
                // Validate can return null only when validation is inactive, which the check above
                // rules out, so Count is safe to read here.
                ValidationResults results = this.Validate();
                return (results.Count == 0);
            }

            // With validation inactive the model always counts as valid.
            return true;
        }

        public void SetExternalValidationResult(object source, ValidationResults results)
        {
            if (source != null)
            {
                // Results are stored by the source's type name, so two sources of the same type
                // share one slot and the later call overwrites the earlier one.
                string sourceFullName = source.GetType().FullName;

                // A null or empty set from a source means that source has nothing to report, so
                // any earlier results it supplied are dropped below.
                if (results != null && results.Count > 0)
                {
                    bool hasDifferences = false;
                    if (this.ExternalValidationResults.ContainsKey(sourceFullName))
                    {
                        // Different counts always mean a change. With equal counts, every old
                        // result must find a match among the new ones before the set counts as
                        // unchanged, in any order.
                        if (this.ExternalValidationResults[sourceFullName].Count == results.Count)
                        {
                            foreach (ValidationResult oldResult in this.ExternalValidationResults[sourceFullName])
                            {
                                bool isAlreadyPresent = false;
                                foreach (ValidationResult newResult in results)
                                {
                                    // Two results count as the same only when key, tag and message
                                    // match as strings and both point at the same target object; a
                                    // target that is equal but a different instance counts as a
                                    // change.
                                    if (String.Equals(oldResult.Key, newResult.Key)
                                        && String.Equals(oldResult.Tag, newResult.Tag)
                                        && String.Equals(oldResult.Message, newResult.Message)
                                        && Object.ReferenceEquals(oldResult.Target, newResult.Target))
                                    {
                                        isAlreadyPresent = true;
                                        break;
                                    }
                                }

                                if (!isAlreadyPresent)
                                {
                                    hasDifferences = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            hasDifferences = true;
                        }
                    }
                    else
                    {
                        hasDifferences = true;
                    }

                    if (hasDifferences)
                    {
                        // The whole set from this source is replaced, and a change notice goes out
                        // for every keyed field in the old and new sets so bound screens ask for their
                        // error text again.
                        ValidationResults previousResults;
                        this.ExternalValidationResults.TryGetValue(sourceFullName, out previousResults);
                        this.ExternalValidationResults[sourceFullName] = results;
                        if (previousResults != null)
                        {
                            foreach (ValidationResult oldResult in previousResults)
                            {
                                if (!string.IsNullOrEmpty(oldResult.Key))
                                {
                                    this.OnPropertyChanged(oldResult.Key);
                                }
                            }
                        }

                        this.OnPropertyChanged("Error");
                        foreach (ValidationResult result in results)
                        {
                            if (!string.IsNullOrEmpty(result.Key))
                            {
                                this.OnPropertyChanged(result.Key);
                            }
                        }
                    }
                }
                else if (this.ExternalValidationResults.ContainsKey(sourceFullName))
                {
                    ValidationResults oldResults = this.ExternalValidationResults[sourceFullName];
                    this.ExternalValidationResults.Remove(sourceFullName);

                    foreach (ValidationResult result in oldResults)
                    {
                        if (!string.IsNullOrEmpty(result.Key))
                        {
                            this.OnPropertyChanged(result.Key);
                        }
                    }

                    // if there were errors messages existing, we also need to force raise the notification for
                    // the field where error information is transported to
                    if (oldResults.Count > 0)
                    {
                        // Clearing external results can also clear the object-level text, so
                        // screens bound to Error are told to read it again.
                        this.OnPropertyChanged("Error");
                    }
                }
            }
        }

        /// <summary>
        /// A derived model can turn off all validation. Validate then returns null, and Error and
        /// every field read return null.
        /// </summary>
        protected virtual bool IsValidationActive()
        {
            return true;
        }

        /// <summary>
        /// In most implementations nothing needs to be done here, but the more complex cross validation implementations can
        /// implement their logic here. This is automatically called in the validate method.
        /// 
        /// Simply implement the logic together with validation result generation in this method.
        /// </summary>
        /// <param name="results">The results from the Ent-Lib validation process.</param>
        protected virtual void ComplexValidation(ValidationResults results)
        {
        }

        /// <summary>
        /// When formerly broken validation per property have been fixed, the target property name must be raised.
        /// This method reverses the properties and calls the change notification with every invocation.
        /// </summary>
        /// <param name="results">The validation results from the Ent-Lib validation framework for the model in question.</param>
        private void ResetPropertiesThatAreNoLongerInvalid(ValidationResults results)
        {
            foreach (string propertyName in this.PreviousPropertiesInErrorState)
            {
                ValidationResults currentResults = results;
                // A notice is raised only for fields that had errors on the last run and have none
                // now; fields still in error are handled by the cross-field update.
                if (!currentResults.Any(r => r.Key == propertyName))
                {
                    // If the validation on a cross-referenced property is resolved,
                    // we need to notify WPF bindings that no validation information
                    // for the referenced properties exist anymore.
                    // Otherwise, error indicators of other fields would not be updated 
                    // properly until the user entered a value that raised a 
                    // OnPropertyChanged call which resets the error indicator
                    this.isResettingValidation = true;
                    // While the flag is set, the indexer call this notice triggers returns null
                    // right away.
                    this.OnPropertyChanged(propertyName);
                    this.isResettingValidation = false;
                }
            }

            // The key list is taken from the current results, so the next run compares against
            // exactly this set. It can hold duplicates and null keys, for example from
            // object-level results.
            this.previousPropertiesInErrorState = results.Select(result => result.Key).ToList<string>();
        }

        /// <summary>
        /// Some implementations will create issues with having cross-references in the business validator.
        /// After each simple validation, there will also be validations on cross-referenced properties triggered.
        /// Hereby it is possible that lower validations are trigged first and then overwritten by the root validation result,
        /// even if the root validation for the current changed property has already been resolved.
        /// 
        /// For the current implementation it is expected that variate notation for "Type" in a SectorDesign will not produce
        /// such an issue, so this already covers enough case for the given business requirements.
        /// </summary>
        /// <param name="results">The validation results from the Ent-Lib validation framework for the model in question.</param>
        /// <param name="propertyName">The name of the property to which the cross validation is to be triggered.</param>
        private void UpdateValidationsOnOtherProperties(ValidationResults results, string propertyName)
        {
            // Reduce the enumeration to all properties that are already reported as invalid 
            var e = results.Where(result => (result.Key != propertyName));
            // The flag stops the indexer calls triggered by these notices from starting another
            // cross-field round.
            this.isCrossValidating = true;
            foreach (ValidationResult r in e)
            {
                // Keys that do not name a defined property, such as results for the whole object,
                // get no notice.
                if (this.IsDefinedPropertyName(r.Key))
                {
                    this.OnPropertyChanged(r.Key);
                }
            }

            this.isCrossValidating = false;
        }

        /// <summary>
        /// Transport of the Enterprise Library aoutput depending on the localization to the language representation.
        /// </summary>
        /// <param name="results">The results from the Ent-Lib validation process.</param>
        /// <param name="propertyName">The name of the property that is to be transformed into ies message.</param>
        /// <returns>The error message for the property name for the provided hash key and the language as Key Value pairs </returns>
        private static string BuildValidationMessage(ValidationResults results, string propertyName)
        {
            string validationMessage = null;

            // Only results whose key equals the property name are used, so results for the whole
            // object never show on a field.
            IEnumerable<string> messages = results.Where(result => result.Key == propertyName)
                                                  .Select(result => result.LazyResolvedMessage.ToStringUI());

            // concatenate all messages
            if (messages.Count() > 0)
            {
                // Use Environment.NewLine instead of "\n" to support displaying the complete 
                // error message as tooltip within WPF
                validationMessage = string.Join(Environment.NewLine, messages);
            }

            return validationMessage;
        }

        /// <summary>
        /// Create the enterprise library results with a prior find of the validator and a final invocation of the
        /// Validate method.
        /// </summary>
        /// <returns>teh selectors are not resolved here</returns>
        private ValidationResults SimpleValidation()
        {
            Validator v = this.GetValidator();

            // The validator runs on every call; nothing is cached between calls.
            ValidationResults results = v.Validate(this);
            // External results are added after the validator's own results, so each call returns
            // one combined set.
            foreach (ValidationResults v2 in this.ExternalValidationResults.Values)
            {
                results.AddAllResults(v2);
            }

            return results;
        }

        /// <summary>
        /// Get the validator to an implementing model.
        /// </summary>
        /// <returns>the validator for the model class</returns>
        [SuppressMessage("Microsoft.Design", "CA1024", Justification = "OL: An explicit getter is meant here.")]
        protected virtual Validator GetValidator()
        {
            // The validator is built from the runtime type, so rules declared on the derived model
            // apply.
            return ValidationFactory.CreateValidator(this.GetType());
        }

        /// <summary>
        /// Function to aggregate all validaiton messages
        /// </summary>
        /// <returns>all validation messages concatenated to one string</returns>
        private string BuildValidationMessageText()
        {
            if (IsValidationActive())
            {
                // Only the simple step runs here, so results added in ComplexValidation never
                // appear in the Error text.
                ValidationResults results = this.SimpleValidation();
                return this.BuildValidationMessageText(results);
            }

            return null;
        }

        /// <summary>
        /// Function to aggregate all validaiton messages
        /// </summary>
        /// <returns>all validation messages concatenated to one string</returns>
        private string BuildValidationMessageText(ValidationResults results)
        {
            string message = null;

            // An invalid set always has at least one result, so the joined text is never empty; a
            // valid set gives null.
            if (!results.IsValid)
            {
                IEnumerable<string> messages = results.Select(result => result.LazyResolvedMessage.ToStringUI());

				// Use Environment.NewLine instead of "\n" to support displaying the complete 
                // error message as tooltip within WPF
                message = string.Join(Environment.NewLine, messages);
            }

            return message;
        }

        /// <summary>
        /// Public validation that exactly implements the validator functionality.
        /// </summary>
        /// <param name="propertyName">The name of the property that is to be validated.</param>
        /// <param name="performCrossValidation">If true, also check views on other properties.</param>
        /// <returns>The validation message with the corresponding tab (maybe empty) for processing, if any</returns>
        private string BuildValidationMessageForProperty(string propertyName, bool performCrossValidation)
        {
            if (this.IsValidationActive())
            {
				// suppress unwanted calls during cross validation 
		        // to avoid endless recursion
		        if (this.isResettingValidation)
		        {
			        return null;
		        }

				// Get all validation result for all properties
				// in order to also be able to update cross validation results
                ValidationResults results = this.SimpleValidation();

                string validationMessage = null;

                // Only do the cross field validation to other properties if it is a "real" call for validation.
                // Prevent reentrancy to avoid cross validation in a loop while building the repective validation messages.
                if (!this.isCrossValidating)
                {
                    if (performCrossValidation)
                    {
                        // This runs before the validity check, so fields are cleared even when the
                        // whole object is now valid.
                        this.ResetPropertiesThatAreNoLongerInvalid(results);
                    }
                }

                if (!results.IsValid)
                {
                    // Only do the cross field validation to other properties if it is a "real" call for validation.
                    // Prevent reentrancy to avoid cross validation in a loop while building the repective validation messages.
                    if (!this.isCrossValidating)
                    {
                        if (performCrossValidation)
                        {
                            this.UpdateValidationsOnOtherProperties(results, propertyName);
                        }
                    }

                    validationMessage = BuildValidationMessage(results, propertyName);
                }

                if (!this.isCrossValidating)
                {
                    // Maybe need to update availability state 
                    this.BuildValidationMessageText(results);
                }

                return validationMessage;
            }

            return null;
        }

        #endregion

        #region Interactions with WPF Databinding

        /// <summary>
        /// The aggregation of all validation errors.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string Error
        {
            // The error message of the entire object.
            get
            {
                return this.BuildValidationMessageText();
            }
        }

        /// <summary>
        /// Error message for a single property contained in the object
        /// </summary>
        /// <param name="columnName">the name of the property in question</param>
        /// <returns>The error message for the property, might be empty</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string this[string columnName]
        {
            // The error message for a specific property.
            get
            {
                // Passing false means a binding read never raises notices for other fields; it
                // only validates and returns this field's text.
                return this.BuildValidationMessageForProperty(columnName, false);
            }
        }

        #endregion

        /// <summary>
        /// prevents endless recursion during cross field validation
        /// </summary>
        [NonSerialized]
        private bool isCrossValidating = false;
    }
}
