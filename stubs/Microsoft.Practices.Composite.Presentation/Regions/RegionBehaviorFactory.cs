// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): RegionBehaviorFactory.
using System;
using System.Collections;
using System.Collections.Generic;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>Default region behaviours by key, created through the service locator.</summary>
    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly IServiceLocator serviceLocator;
        private readonly Dictionary<string, Type> registeredBehaviors = new Dictionary<string, Type>();

        public RegionBehaviorFactory(IServiceLocator serviceLocator)
        {
            this.serviceLocator = serviceLocator;
        }

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            // Unlike Prism's factory, which rejects a type that does not implement IRegionBehavior
            // when it is added, this stub stores any type, so the cast in CreateFromKey fails
            // later instead.
            if (!registeredBehaviors.ContainsKey(behaviorKey))
            {
                registeredBehaviors.Add(behaviorKey, behaviorType);
            }
        }

        public IRegionBehavior CreateFromKey(string key)
        {
            Type behaviorType;
            if (!registeredBehaviors.TryGetValue(key, out behaviorType))
            {
                throw new ArgumentException("No region behavior is registered under the key " + key + ".", "key");
            }

            return (IRegionBehavior)serviceLocator.GetInstance(behaviorType);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return registeredBehaviors.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
