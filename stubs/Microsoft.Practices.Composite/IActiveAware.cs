// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): IActiveAware.
using System;

namespace Microsoft.Practices.Composite
{
    /// <summary>An object that can be active or inactive and tells when that changes.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
