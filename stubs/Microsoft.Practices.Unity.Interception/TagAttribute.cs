// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): TagAttribute.
using System;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Marks a member with a tag that <see cref="TagAttributeMatchingRule"/> can match.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
    public sealed class TagAttribute : Attribute
    {
        public TagAttribute(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }
    }
}
