namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System;

    /// <summary>
    /// Extension methods for handling exceptions.
    /// </summary>
    public static class ExceptionHandlingExtensionMethods
    {
        /// <summary>
        /// Determines whether the exception is of the given type or wraps one, as inner
        /// exception or inside an <see cref="AggregateException"/>.
        /// </summary>
        /// <typeparam name="T">The exception type looked for.</typeparam>
        /// <param name="exception">The exception.</param>
        /// <returns><c>true</c> if the exception is or contains an exception of type T.</returns>
        public static bool IsOrContainsExceptionOfType<T>(this Exception exception) where T : Exception
        {
            if (exception == null)
            {
                return false;
            }

            if (exception is T)
            {
                return true;
            }

            var aggregateException = exception as AggregateException;
            if (aggregateException != null)
            {
                foreach (var innerException in aggregateException.InnerExceptions)
                {
                    if (innerException.IsOrContainsExceptionOfType<T>())
                    {
                        return true;
                    }
                }

                return false;
            }

            return exception.InnerException.IsOrContainsExceptionOfType<T>();
        }
    }
}
