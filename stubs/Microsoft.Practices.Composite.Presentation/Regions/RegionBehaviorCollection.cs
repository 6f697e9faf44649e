// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): RegionBehaviorCollection.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>The behaviours of one region; a behaviour is attached as it is added.</summary>
    public class RegionBehaviorCollection : IRegionBehaviorCollection
    {
        private readonly IRegion region;
        private readonly Dictionary<string, IRegionBehavior> behaviors = new Dictionary<string, IRegionBehavior>();

        public RegionBehaviorCollection(IRegion region)
        {
            this.region = region;
        }

        public void Add(string key, IRegionBehavior regionBehavior)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (regionBehavior == null)
            {
                throw new ArgumentNullException("regionBehavior");
            }

            if (behaviors.ContainsKey(key))
            {
                throw new ArgumentException("A behavior with the key " + key + " is already attached.", "key");
            }

            behaviors.Add(key, regionBehavior);
            regionBehavior.Region = region;
            regionBehavior.Attach();
        }

        public bool ContainsKey(string key)
        {
            return behaviors.ContainsKey(key);
        }

        public IEnumerator<KeyValuePair<string, IRegionBehavior>> GetEnumerator()
        {
            return behaviors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
