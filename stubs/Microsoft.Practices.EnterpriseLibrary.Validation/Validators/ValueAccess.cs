// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.Validators.ValueAccess
// (not served): reads the value a validator checks from its source object.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Reads a member value from an object.
    /// </summary>
    public abstract class ValueAccess
    {
        /// <summary>
        /// Gets the key under which results about the value are reported.
        /// </summary>
        public abstract string Key { get; }

        /// <summary>
        /// Reads the value.
        /// </summary>
        /// <param name="source">The object to read from.</param>
        /// <param name="value">The value read.</param>
        /// <param name="valueAccessFailureMessage">Why the value could not be read.</param>
        /// <returns>true when the value was read.</returns>
        public abstract bool GetValue(object source, out object value, out string valueAccessFailureMessage);
    }
}
