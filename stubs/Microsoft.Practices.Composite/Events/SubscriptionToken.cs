// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): SubscriptionToken.
using System;

namespace Microsoft.Practices.Composite.Events
{
    /// <summary>Identifies one subscription; compared by reference.</summary>
    public class SubscriptionToken
    {
    }
}
