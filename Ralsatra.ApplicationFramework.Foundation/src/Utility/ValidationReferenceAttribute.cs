/*
 * Attribute that pairs a property with a Type and the name of a referenced property. The
 * constructor stores both values in readonly fields, so they stay fixed once the attribute is
 * built, and neither value is checked for null.
 */
using System;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    /// <summary>
    /// AllowMultiple is false, so a property can carry at most one of these attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidationReferenceAttribute : Attribute
    {
        private readonly Type validationReferenceType;
        private readonly string referencedProperty;

        public ValidationReferenceAttribute(Type validationReferenceType, string referencedProperty)
        {
            this.validationReferenceType = validationReferenceType;
            this.referencedProperty = referencedProperty;
        }

        public string ReferencedProperty
        {
            get { return referencedProperty; }
        }

        public Type ValidationReferenceType
        {
            get { return validationReferenceType; }
        }
    }
}
