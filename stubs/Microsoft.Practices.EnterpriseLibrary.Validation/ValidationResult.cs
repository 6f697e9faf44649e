// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult (not served),
// in the form this code uses: the message is an RalsatraMessageBase, resolved to text only when it is read.
using System;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One broken validation rule: its message, the object and member (key) it concerns, and a tag.
    /// </summary>
    [Serializable]
    public class ValidationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationResult"/> class.
        /// </summary>
        /// <param name="message">The message, resolved to text when it is read.</param>
        /// <param name="target">The object the result concerns.</param>
        /// <param name="key">The member the result concerns.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="validator">The validator that produced the result, if any; nothing reads it, so it is not kept.</param>
        public ValidationResult(RalsatraMessageBase message, object target, string key, string tag, Validator validator)
        {
            this.LazyResolvedMessage = message;
            this.Target = target;
            this.Key = key;
            this.Tag = tag;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationResult"/> class with a message text that is
        /// already resolved.
        /// </summary>
        /// <param name="message">The message text.</param>
        /// <param name="target">The object the result concerns.</param>
        /// <param name="key">The member the result concerns.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="validator">The validator that produced the result, if any.</param>
        public ValidationResult(string message, object target, string key, string tag, Validator validator)
            : this(new FixedValueRalsatraMessage(message), target, key, tag, validator)
        {
        }

        /// <summary>Gets the message, not yet resolved to text.</summary>
        public RalsatraMessageBase LazyResolvedMessage { get; private set; }

        /// <summary>Gets the message text in the user interface culture.</summary>
        public string Message
        {
            get { return this.LazyResolvedMessage == null ? null : this.LazyResolvedMessage.ToStringUI(); }
        }

        /// <summary>Gets the object the result concerns.</summary>
        public object Target { get; private set; }

        /// <summary>Gets the member the result concerns.</summary>
        public string Key { get; private set; }

        /// <summary>Gets the tag.</summary>
        public string Tag { get; private set; }
    }
}
