#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    /// <summary>
    ///     Enables batch notifications of multiple property changes.
    /// </summary>
    /// <example>
    ///     Call <see cref="BatchPropertyChangeHelper{TPropertySource}.Create"/> to create new <see cref="BatchPropertyChangeHelper{TPropertySource}"/> and call its
    ///     <see cref="NotifyPropertyChange" /> method to specify all the properties that shall be notified of change for the instance that was specified during
    ///     creation.
    /// </example>
    public class BatchPropertyChangeHelper<TPropertySource>
      where TPropertySource : PropertyChangedBase
    {
        /// <summary>
        /// Every NotifyPropertyChange call raises its notification on this instance; a null
        /// instance is not rejected here and only fails at the first notification.
        /// </summary>
        private readonly TPropertySource instance;

        /// <summary>
        ///     Initializes a new instance of the <see cref="BatchPropertyChangeHelper{TPropertySource}" /> class.
        /// </summary>
        ///
        /// <param name="instance">
        ///     The property change source instance.
        /// </param>
        public BatchPropertyChangeHelper(TPropertySource instance)
        {
            this.instance = instance;
        }

        /// <summary>
        ///     Creates new <see cref="BatchPropertyChangeHelper{TPropertySource}" />.
        /// </summary>
        ///
        /// <param name="instance">
        ///     The property change source instance.
        /// </param>
        ///
        /// <returns>
        ///     The newly created <see cref="BatchPropertyChangeHelper{TPropertySource}" />.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1000", Justification = "OL: Fluent interface.")]
        public static BatchPropertyChangeHelper<TPropertySource> Create(TPropertySource instance)
        {
            // The static factory lets a whole batch be written as one expression, e.g.
            // Create(model).NotifyPropertyChange(m => m.A).NotifyPropertyChange(m => m.B).
            return new BatchPropertyChangeHelper<TPropertySource>(instance);
        }

        /// <summary>
        ///     Notifies listeners that a property value has changed for one additional property.
        /// </summary>
        /// <param name="expression">
        ///     <para>Lambda expression the specifies a property's name.</para>
        ///     <example>
        ///         e.g. instance.NotifyPropertyChange(m => m.Name);
        ///     </example>
        /// </param>
        ///
        /// <returns>
        ///     The current <see cref="BatchPropertyChangeHelper{TPropertySource}" /> to allow chained call of NotifyPropertyChange.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1006", Justification = "OL: Generic type nesting required.")]
        public BatchPropertyChangeHelper<TPropertySource> NotifyPropertyChange(Expression<Func<TPropertySource, object>> expression)
        {
            // The expression must select a property of TPropertySource, since its name is what
            // gets notified.
            var propertyName = PropertyHelper.GetPropertyName(expression);
            var castInstance = this.instance;
            //Calling the internal mechanishm to trigger a batch property change notification
            castInstance.InstigatePropertyChanged(propertyName);

            // Each call raises its notification at once; nothing is collected or deferred, and
            // returning this only enables chaining.
            return this;
        }
    }
}
