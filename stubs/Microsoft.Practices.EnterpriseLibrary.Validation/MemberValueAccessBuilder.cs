// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.MemberValueAccessBuilder
// (not served): decides how a validator reads the value of a field, method or property.
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Builds the accessors through which validators read member values.
    /// </summary>
    public abstract class MemberValueAccessBuilder
    {
        /// <summary>
        /// Gets the accessor for a property.
        /// </summary>
        /// <param name="propertyInfo">The property.</param>
        /// <returns>The accessor.</returns>
        internal ValueAccess GetPropertyValueAccess(PropertyInfo propertyInfo)
        {
            return this.DoGetPropertyValueAccess(propertyInfo);
        }

        /// <summary>Builds the accessor for a field.</summary>
        /// <param name="fieldInfo">The field.</param>
        /// <returns>The accessor.</returns>
        protected abstract ValueAccess DoGetFieldValueAccess(FieldInfo fieldInfo);

        /// <summary>Builds the accessor for a method.</summary>
        /// <param name="methodInfo">The method.</param>
        /// <returns>The accessor.</returns>
        protected abstract ValueAccess DoGetMethodValueAccess(MethodInfo methodInfo);

        /// <summary>Builds the accessor for a property.</summary>
        /// <param name="propertyInfo">The property.</param>
        /// <returns>The accessor.</returns>
        protected abstract ValueAccess DoGetPropertyValueAccess(PropertyInfo propertyInfo);
    }
}
