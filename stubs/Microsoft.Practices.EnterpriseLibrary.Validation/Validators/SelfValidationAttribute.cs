// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.Validators.SelfValidationAttribute
// (not served): marks a method "void M(ValidationResults results)" that checks its own object and adds the broken
// rules to the results.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Marks a self-validation method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public sealed class SelfValidationAttribute : Attribute
    {
    }
}
