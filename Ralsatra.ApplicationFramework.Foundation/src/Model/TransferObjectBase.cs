namespace Ralsatra.ApplicationFramework.Foundation.Model
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;

    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Foundation.Resources;
    using Ralsatra.ApplicationFramework.Foundation.Utility;

    /// <summary>
    /// Provides a basis for implementations of transfer objects.
    /// This class provides attribute based dynamic validation.
    /// </summary>
    [Serializable]
    public abstract class TransferObjectBase : CloneBase
    {
        /// <summary>
        /// Pairs of (property on this object, referenced property whose validation rules apply to
        /// it). Built once per instance on first validation.
        /// </summary>
        private IList<Tuple<PropertyInfo, PropertyInfo>> propertiesToValidate; // stores list of properties to validate

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferObjectBase"/> class.
        /// </summary>
        protected TransferObjectBase()
            : base()
        {
        }

        private IList<Tuple<PropertyInfo, PropertyInfo>> PropertiesToValidate
        {
            get
            {
                // Lazy build. The reflection scan runs on first access only, and later calls reuse
                // the stored list.
                if (propertiesToValidate == null)
                {
                    propertiesToValidate = new List<Tuple<PropertyInfo, PropertyInfo>>();
                    var type = this.GetType();
                    // Only public properties are scanned, so a non-public property carrying the
                    // attribute is never validated.
                    foreach (var property in type.GetProperties())
                    {
                        // Inherited attributes count. If several are present, only the first one
                        // is used.
                        var attributes = property.GetCustomAttributes(typeof(ValidationReferenceAttribute), true);
                        if (attributes.Length > 0)
                        {
                            var referenceAttribute = (ValidationReferenceAttribute)attributes[0];
                            var referenceType = referenceAttribute.ValidationReferenceType;
                            // The name is resolved as a public property on the referenced type. A
                            // missing or non-public name gives null here.
                            var referenceProperty = referenceType.GetProperty(referenceAttribute.ReferencedProperty);
                            if (referenceProperty == null)
                            {
                                // Fails on the first validation, naming the unresolved property
                                // and its type, rather than silently skipping the rule.
                                throw new InvalidOperationException(
                                    StringFormatter.Format(
                                        CultureInfo.InvariantCulture,
                                        TechnicalMessages.TransferObjectBase_CreateReferenceValidatorFailed,
                                        referenceAttribute.ReferencedProperty,
                                        referenceType.FullName));
                            }

                            propertiesToValidate.Add(new Tuple<PropertyInfo, PropertyInfo>(property, referenceProperty));
                        }
                    }
                }

                return propertiesToValidate;
            }
        }

        /// <summary>
        /// Gets the validator.
        /// </summary>
        /// <returns>The validator.</returns>
        protected override Validator GetValidator()
        {
            // The class's own validator comes first. The AND composite makes the object valid only
            // when it and every referenced rule pass.
            var validators = new List<Validator>();
            validators.Add(base.GetValidator());
            foreach (var pair in PropertiesToValidate)
            {
                // use fixed valueProvider (for dynamic values)
                var valueProvider = new FixedPropertyMemberValueAccessBuilder(pair.Item2, () =>
                {
                    // The value is read from this object at validation time, not from the
                    // referenced type, so the referenced type's rules check this instance's
                    // current value.
                    return pair.Item1.GetValue(this, null);
                });                
                // Rules come from every source (attributes and configuration) declared for the
                // referenced property, under the default (empty) rule set.
                var validator = PropertyValidationFactory.GetPropertyValidator(pair.Item2.ReflectedType, pair.Item2, string.Empty, ValidationSpecificationSource.All, valueProvider);
                validators.Add(validator);
            }

            // use "And"
            return new AndCompositeValidator(validators.ToArray());
        }

        /// <summary>
        /// Dynamic (fixed but could be changed) member value access builders.
        /// Provides field-name-free feature.
        /// </summary>
        private class FixedPropertyMemberValueAccessBuilder : MemberValueAccessBuilder
        {
            private readonly PropertyInfo property;
            private readonly Func<Object> valueAccess;

            /// <summary>
            /// Initializes a new instance of the <see cref="FixedPropertyMemberValueAccessBuilder"/> class.
            /// </summary>
            /// <param name="property">The property.</param>
            /// <param name="valueAccess">The value access.</param>
            public FixedPropertyMemberValueAccessBuilder(PropertyInfo property, Func<Object> valueAccess)
            {
                this.property = property;
                this.valueAccess = valueAccess;
            }

            /// <summary>
            /// Does the type of the get field value access.
            /// </summary>
            /// <param name="fieldInfo">The field info.</param>
            /// <returns>The value access.</returns>
            protected override ValueAccess DoGetFieldValueAccess(FieldInfo fieldInfo)
            {
                // Only property access is supported. Referenced rules are always attached to a
                // property.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Does the type of the get method value access.
            /// </summary>
            /// <param name="methodInfo">The method info.</param>
            /// <returns>The value access.</returns>
            protected override ValueAccess DoGetMethodValueAccess(MethodInfo methodInfo)
            {
                // Method-based rules cannot be redirected to another object's value.
                throw new NotSupportedException();
            }

            /// <summary>
            /// Does the type of the get property value access.
            /// </summary>
            /// <param name="propertyInfo">The property info.</param>
            /// <returns>The value access.</returns>
            protected override ValueAccess DoGetPropertyValueAccess(PropertyInfo propertyInfo)
            {
                // Only the single property this builder was made for gets the external value. Any
                // other property requested by the factory is rejected.
                if (this.property == propertyInfo)
                {
                    return new ExternalValueValueAccess(this.valueAccess);
                }

                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// External value value access.
        /// Required for external value providers.
        /// </summary>
        private class ExternalValueValueAccess : ValueAccess
        {
            private readonly Func<object> valueAccess;

            /// <summary>
            /// Initializes a new instance of the <see cref="ExternalValueValueAccess"/> class.
            /// </summary>
            /// <param name="valueAccess">The value access.</param>
            public ExternalValueValueAccess(Func<Object> valueAccess)
                : base()
            {
                this.valueAccess = valueAccess;
            }

            /// <summary>
            /// Gets the value.
            /// </summary>
            /// <param name="source">The source.</param>
            /// <param name="value">The value.</param>
            /// <param name="valueAccessFailureMessage">The value access failure message.</param>
            /// <returns>The try result.</returns>
            public override bool GetValue(object source, out object value, out string valueAccessFailureMessage)
            {
                // The source object passed by the validator is ignored. The value always comes
                // from the captured delegate, and access never reports failure.
                value = this.valueAccess();
                valueAccessFailureMessage = null;
                return true;
            }

            /// <summary>
            /// Gets the key.
            /// </summary>
            /// <value>The key.</value>
            public override string Key
            {
                get
                {
                    // An empty key keeps referenced-rule results from being tagged with a member
                    // name.
                    return string.Empty;
                }
            }
        }
    }
}
