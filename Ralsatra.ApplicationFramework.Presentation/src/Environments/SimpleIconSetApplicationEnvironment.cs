/*
 * An application environment that also carries three icon URIs, for the disabled, enabled and
 * active states, each settable after construction.
 */
using System;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    public class SimpleIconSetApplicationEnvironment : ApplicationEnvironment
    {
        public SimpleIconSetApplicationEnvironment(string environmentKey) : base(environmentKey) { }
        public Uri DisabledIconUri { get; set; }
        public Uri EnabledIconUri { get; set; }
        public Uri ActiveIconUri { get; set; }

    }
}
