// Stand-in for Unity 2 interception (Microsoft.Practices.Unity.Interception.dll): TagAttributeMatchingRule.
using System;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>Matches members that carry a <see cref="TagAttribute"/> with the given tag.</summary>
    public class TagAttributeMatchingRule : IMatchingRule
    {
        private readonly string tagToMatch;
        private readonly bool ignoreCase;

        public TagAttributeMatchingRule(string tagToMatch, bool ignoreCase)
        {
            this.tagToMatch = tagToMatch;
            this.ignoreCase = ignoreCase;
        }

        public bool Matches(MethodBase member)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // Reads the method's own tags only, unlike Unity, which also checks its declaring type
            // and property.
            return member.GetCustomAttributes(typeof(TagAttribute), true)
                .Cast<TagAttribute>()
                .Any(tag => string.Equals(tag.Tag, tagToMatch, comparison));
        }
    }
}
