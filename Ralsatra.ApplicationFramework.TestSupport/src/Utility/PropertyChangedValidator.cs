namespace Ralsatra.ApplicationFramework.TestSupport.Utility
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;
    using static Ralsatra.ApplicationFramework.TestSupport.Resources.Strings;

    /// <summary>
    /// This class is used to validate raising the PropertyChanged event for observable objects in unit tests.
    /// </summary>
    /// <typeparam name="TPropertySource">The type of the observed source object.</typeparam>
    public class PropertyChangedValidator<TPropertySource> : IDisposable where TPropertySource : INotifyPropertyChanged
    {
        //// Private fields
        
        /// <summary>
        /// Observed source object.
        /// </summary>
        private readonly TPropertySource observedSourceObject;

        /// <summary>
        /// Validation behavior.
        /// </summary>
        private readonly PropertyChangedValidatorValidationBehavior validationBehavior;

        /// <summary>
        /// Dictionary
        /// </summary>
        private readonly Dictionary<string, PropertyChangedExpectation<TPropertySource>> propertyNameToExpectation;

        /// <summary>
        /// Is registered at source object.
        /// </summary>
        private bool hasRegisteredAtSourceObject;

        /// <summary>
        /// Indicates if this instance has already been disposed of.
        /// </summary>
        private bool disposed;

        //// Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangedValidator{TPropertySource}"/> class.
        /// </summary>
        /// <param name="observedSourceObject">Observed source object.</param>
        public PropertyChangedValidator(TPropertySource observedSourceObject)
            : this(observedSourceObject, PropertyChangedValidatorValidationBehavior.Loose)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChangedValidator{TPropertySource}"/> class.
        /// </summary>
        /// <param name="observedSourceObject">Observed source object.</param>
        /// <param name="validationBehavior">Validation behavior.</param>
        public PropertyChangedValidator(TPropertySource observedSourceObject, PropertyChangedValidatorValidationBehavior validationBehavior)
        {
            this.observedSourceObject = observedSourceObject;
            this.validationBehavior = validationBehavior;

            // The default comparer is ordinal and case-sensitive, so event names must match the
            // expression's property name exactly.
            this.propertyNameToExpectation = new Dictionary<string, PropertyChangedExpectation<TPropertySource>>();
        }

        /// <summary>
        /// Expects the specified expression.
        /// </summary>
        /// <param name="propertyExpression">The property expression.</param>
        /// <returns>A <see cref="PropertyChangedExpectation{TPropertySource}"/> instance.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1006",
            Justification = "A nested generic is required here.")]
        public PropertyChangedExpectation<TPropertySource> Expect(Expression<Func<TPropertySource, object>> propertyExpression)
        {
            string propertyName = PropertyHelper.GetPropertyName<TPropertySource>(propertyExpression);

            PropertyChangedExpectation<TPropertySource> expectation = new PropertyChangedExpectation<TPropertySource>(this, propertyName);

            // A property may be expected only once. A second Expect for the same name throws
            // before the dictionary or the event subscription changes, so the earlier expectation
            // stays in force.
            if (this.propertyNameToExpectation.ContainsKey(propertyName))
            {
                throw new PropertyChangedValidatorException(new RalsatraMessage(MessageKeys.PropertyChangedValidator_PropertyAlreadyRegisteredException, propertyName).ToString(CultureInfo.InvariantCulture));
            }

            this.propertyNameToExpectation.Add(propertyName, expectation);

            // The handler is attached on the first Expect call, so changes raised before any
            // expectation exists are never counted.
            this.RegisterPropertyChangedHandlerAtSourceObject();

            return expectation;
        }

        /// <summary>
        /// Verifies this instance.
        /// </summary>
        public void Verify()
        {
            ((INotifyPropertyChanged)this.observedSourceObject).PropertyChanged -= new PropertyChangedEventHandler(this.ObservedSourceObject_PropertyChanged);

            // The handler is already detached here, so changes made after Verify are not counted.
            // With no expectations, All returns true and Verify passes.
            bool allExpectationsMet = this.propertyNameToExpectation.Values.All(expectation => expectation.AreExpectationsMet());
            
            if (!allExpectationsMet)
            {
                string message = this.GenerateValidationErrorMessage();

                throw new PropertyChangedValidatorException(message);
            }
        }

        /// <summary>
        /// Generates the error message.
        /// </summary>
        /// <returns>Error message as <see cref="string"/> instance.</returns>
        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1303",
            Justification = "XY: We create a technical string that is not part of globalization.")]
        private string GenerateValidationErrorMessage()
        {
            // The query is deferred. AreExpectationsMet is evaluated again when ToArray runs, and
            // only unmet expectations are listed, e.g. "Property: 'Name' min expected changes: '1'
            // max expected changes: '1' actual changes: '0'".
            IEnumerable<string> erroneousExpectations
                = from expectation in this.propertyNameToExpectation.Values
                  where !expectation.AreExpectationsMet()
                  select StringFormatter.Format(
                    CultureInfo.InvariantCulture, 
                    "Property: '{0}' min expected changes: '{1}' max expected changes: '{2}' actual changes: '{3}'",
                    expectation.PropertyName,
                    expectation.MinExpectedCount,
                    expectation.MaxExpectedCount,
                    expectation.ActualCount);

            // Each unmet expectation goes on its own line of the exception message.
            return string.Join(Environment.NewLine, erroneousExpectations.ToArray());
        }

        /// <summary>
        /// Registers the property changed handler at the sourceObject.
        /// </summary>
        private void RegisterPropertyChangedHandlerAtSourceObject()
        {
            // This guard keeps the handler attached once. A second subscription would count each
            // change twice.
            if (!this.hasRegisteredAtSourceObject)
            {
                ((INotifyPropertyChanged)this.observedSourceObject).PropertyChanged += new PropertyChangedEventHandler(this.ObservedSourceObject_PropertyChanged);
            }

            this.hasRegisteredAtSourceObject = true;
        }

        /// <summary>
        /// Handles PropertyChanged event of the observed source object.
        /// </summary>
        /// <param name="sender">Sender instance.</param>
        /// <param name="e">Event arguments.</param>
        private void ObservedSourceObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The exception is thrown inside the source's event raise, so it surfaces in the code
            // that changed the property, and nothing is counted. A null PropertyName matches no
            // expectation.
            if (this.validationBehavior == PropertyChangedValidatorValidationBehavior.Strict)
            {
                if (e.PropertyName == null || !this.propertyNameToExpectation.ContainsKey(e.PropertyName))
                {
                    throw new PropertyChangedValidatorException(new RalsatraMessage(MessageKeys.PropertyChangedValidator_UnexpectedChangeOfPropertyException, e.PropertyName).ToString(CultureInfo.InvariantCulture));
                }
            }

            // In loose mode, changes to properties nobody expected are ignored.
            if (e.PropertyName != null && this.propertyNameToExpectation.ContainsKey(e.PropertyName))
            {
                this.propertyNameToExpectation[e.PropertyName].ActualCount += 1;
            }
        }

        /// <summary>
        /// Dispose instance
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">If true disposing called explicit</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // An explicit Dispose runs Verify, so a using block fails at its end when
                    // expectations are unmet.
                    this.Verify();
                }                

                // This is set only after Verify returns. If Verify throws, a later Dispose
                // verifies again.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="PropertyChangedValidator{TPropertySource}"/> class.
        /// </summary>
        ~PropertyChangedValidator()
        {
            // Passing false skips Verify on the finalizer thread. Unmet expectations are reported
            // only by Verify or an explicit Dispose.
            this.Dispose(false);
        }
    }
}
