using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection;
using Ralsatra.ApplicationFramework.Foundation.Resources;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    public static class PropertyHelper
    {
        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <typeparam name="TPropertySource">The type of the class the property is on.</typeparam>
        /// <param name="expression">The expression fetching the property.</param>
        /// <returns>The name of the property that was used to create the lambda expression.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006", Justification = "A nested generic is required here.")]
        public static String GetPropertyName<TPropertySource>(Expression<Func<TPropertySource, object>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            LambdaExpression lambdaExpression = expression;
            MemberExpression memberExpression;
            // Properties of value types are boxed to object, so the body arrives wrapped in a
            // Convert node and the member sits in its operand.
            UnaryExpression unaryExpression = lambdaExpression.Body as UnaryExpression;
            if (unaryExpression != null)
            {
                memberExpression = unaryExpression.Operand as MemberExpression;
            }
            else
            {
                memberExpression = lambdaExpression.Body as MemberExpression;
            }

            // Bodies that are not a plain member access, such as method calls or constants, are
            // rejected here.
            if (memberExpression == null)
            {
                throw new ArgumentException(TechnicalMessages.PropertyHelper_InvalidPropertyExpressionException, "expression");
            }

            // The cast throws when the member is a field rather than a property.
            PropertyInfo propertyInfo = (PropertyInfo)memberExpression.Member;
            return propertyInfo.Name;
        }

        /// <summary>
        /// Gets the name of the property a parameterless expression reads, e.g. <c>() => this.Name</c>.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="expression">The expression fetching the property.</param>
        /// <returns>The name of the property.</returns>
        public static String GetPropertyName<TProperty>(Expression<Func<TProperty>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            UnaryExpression unaryExpression = expression.Body as UnaryExpression;
            MemberExpression memberExpression = (unaryExpression != null ? unaryExpression.Operand : expression.Body) as MemberExpression;
            if (memberExpression == null || !(memberExpression.Member is PropertyInfo))
            {
                throw new ArgumentException(TechnicalMessages.PropertyHelper_InvalidPropertyExpressionException, "expression");
            }

            return memberExpression.Member.Name;
        }
    }
}
