namespace Ralsatra.ApplicationFramework.Foundation.Model
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    using Ralsatra.ApplicationFramework.Foundation.Utility;

    /// <summary>
    /// Base class for all classes that notify listeners about property changes.
    /// </summary>
    [Serializable]
    public abstract class PropertyChangedBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when a property value changes. Handlers are not serialized, so a clone starts
        /// without listeners.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the named property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for the property the expression reads,
        /// e.g. <c>OnPropertyChanged(() => this.Name)</c>.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="propertyExpression">The expression reading the property.</param>
        protected void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            this.OnPropertyChanged(PropertyHelper.GetPropertyName(propertyExpression));
        }

        /// <summary>
        /// Raises the change notification for the named property on behalf of another object,
        /// as the <see cref="Utility.BatchPropertyChangeHelper{TPropertySource}"/> does.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected internal void InstigatePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Determines whether the name is a public property of this instance's type.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>true</c> if the property is defined; otherwise, <c>false</c>.</returns>
        protected bool IsDefinedPropertyName(string propertyName)
        {
            return !string.IsNullOrEmpty(propertyName) && Array.Exists(this.GetType().GetProperties(), property => property.Name == propertyName);
        }
    }
}
