using System;
using System.CodeDom.Compiler;
using System.Reflection;
using Ralsatra.ApplicationFramework.Internationalization.Resources;


namespace Ralsatra.ApplicationFramework.Internationalization {

    //--------------------------------------------------------------------
    /// <summary>
    /// This attribute allows the developer to define the name resource
    /// that will be displayed on the user interface to the customer.  If it
    /// is not specified on an enumeration field then the name of the enumeration
    /// value is used. The target of this attribute is only meant to be used on
    /// enumeration fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumDisplayNameAttribute : Attribute {
        //-------------------------------------------------------------------------
        private const string MessageKeyInnerClassName = "MessageKeys";

        //-------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumDisplayNameAttribute" /> class.
        /// </summary>
        public EnumDisplayNameAttribute(string translationResourceName, Type translationResourceType) {
            // Neither argument is checked; a null name or type only fails later, inside
            // GetMessageKey or GetAcronymMessageKey.
            TranslationResourceName = translationResourceName;
            TranslationResourceType = translationResourceType;
        }

        /// <summary>
        /// Gets the name of the translation resource that will be looked up when generating a Ralsatra
        /// message instance to support internationalization with the customer interface.
        /// </summary>
        /// <value>The name of the translation resource.</value>
        public string TranslationResourceName { get; private set; }

        /// <summary>
        /// This is the resource within the translation resource type that will supply the acronym used for the
        /// display name. This is optional.
        /// </summary>
        public string AcronymTranslationResourceName { get; set; }

        /// <summary>
        /// Gets the type of the translation resource.
        /// </summary>
        /// <value>The type of the translation resource.</value>
        public Type TranslationResourceType { get; private set; }

        /// <summary>
        /// Gets the message key used for the enum display name.
        /// </summary>
        /// <returns>MessageKey.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024", Justification = "JD: Here, the Get is used to point out that the operation performs a more complex task than just accessing a property.")]
        public MessageKey GetMessageKey() {
            // Get the field name for the resource and run it through the translator to get the value.
            return GetMessageKeyFromResourceFile(TranslationResourceName);
        }


        /// <summary>
        /// Gets the message key used for the enum display name for the acronym.
        /// </summary>
        /// <returns>MessageKey.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024", Justification = "JD: Here, the Get is used to point out that the operation performs a more complex task than just accessing a property.")]
        public MessageKey GetAcronymMessageKey() {
            // Get the field name for the resource and run it through the translator to get the value.
            return string.IsNullOrEmpty(AcronymTranslationResourceName) ? MessageKey.Empty : GetMessageKeyFromResourceFile(AcronymTranslationResourceName);
        }


        /// <summary>
        /// Looks up a public static MessageKey property named resourceName on the nested
        /// MessageKeys class of TranslationResourceType, the shape the generated resource classes
        /// provide. If that type has no nested MessageKeys class, GetNestedType returns null and
        /// the next call throws NullReferenceException instead of KeyNotFoundException.
        /// </summary>
        private MessageKey GetMessageKeyFromResourceFile(string resourceName) {
            // Get the inner class type that supports the stack name mapping.
            var messageKeyInnerClass = TranslationResourceType.GetNestedType(MessageKeyInnerClassName);

            // Get the MessageKey instance itself that was set up for this attribute.
            var property = messageKeyInnerClass.GetProperty(resourceName);
            // A misspelled or renamed resource name only fails here, at run time, when the display
            // name is first asked for, not when the attribute is applied.
            if (property == null) {
                throw new System.Collections.Generic.KeyNotFoundException(Messages.EnumDisplayNameAttribute_GetMessageKeyFailedException);
            }
            // The property is static, so no instance is passed; the cast assumes it is declared as
            // MessageKey.
            return (MessageKey) property.GetValue(null, null);
        }

        //-------------------------------------------------------------------------

    }
    //--------------------------------------------------------------------
}
