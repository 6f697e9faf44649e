// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): RegionBehavior.
using System;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>Base of region behaviours: the region is set once, then Attach calls OnAttach.</summary>
    public abstract class RegionBehavior : IRegionBehavior
    {
        private IRegion region;

        public IRegion Region
        {
            get
            {
                return region;
            }

            set
            {
                if (IsAttached)
                {
                    throw new InvalidOperationException("The region of an attached behavior cannot be changed.");
                }

                region = value;
            }
        }

        public bool IsAttached { get; private set; }

        public void Attach()
        {
            if (region == null)
            {
                throw new InvalidOperationException("The region must be set before the behavior is attached.");
            }

            IsAttached = true;
            OnAttach();
        }

        protected abstract void OnAttach();
    }
}
