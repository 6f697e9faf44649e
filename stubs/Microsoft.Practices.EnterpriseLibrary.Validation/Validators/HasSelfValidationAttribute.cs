// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.Validators.HasSelfValidationAttribute
// (not served): marks a class whose [SelfValidation] methods run when it is validated. As in Enterprise Library it
// is not inherited: each class that has self-validation methods carries it itself.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Marks a type whose self-validation methods run when it is validated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    public sealed class HasSelfValidationAttribute : Attribute
    {
    }
}
