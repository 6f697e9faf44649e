/*
 * Attribute carrying no data, allowed once per property and inherited by overriding properties.
 */
using System;

namespace Ralsatra.ApplicationFramework.Foundation.CustomAttributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class NotPersistedAttribute : Attribute
    {
        public NotPersistedAttribute()
        {
        }
    }
}
