using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Ralsatra.ApplicationFramework.TestSupport.Resources;

namespace Ralsatra.ApplicationFramework.TestSupport.Utility {
    /// <summary>   Validation behaviors for the PropertyChangedValidator.</summary>
    public enum PropertyChangedValidatorValidationBehavior {
        /// <summary>Only validate that events specified with Expect are occurred.</summary>
        Loose, 
        /// <summary>Also validate that property changed events with different paramenter are not triggered.</summary>
        Strict,
    }
}
