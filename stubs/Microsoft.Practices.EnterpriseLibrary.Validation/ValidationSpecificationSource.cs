// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.ValidationSpecificationSource
// (not served): where the rules of a member are read from. This stand-in reads rules from the code's attributes only
// (there is no validation configuration), so All is that source.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Where validation rules are read from.
    /// </summary>
    public enum ValidationSpecificationSource
    {
        /// <summary>Every source.</summary>
        All,
    }
}
