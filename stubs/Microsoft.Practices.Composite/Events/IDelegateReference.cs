// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IDelegateReference.
using System;

namespace Microsoft.Practices.Composite.Events
{
    /// <summary>A reference to a delegate, strong or weak.</summary>
    public interface IDelegateReference
    {
        /// <summary>The delegate, or null once a weakly held target was collected.</summary>
        Delegate Target { get; }
    }
}
