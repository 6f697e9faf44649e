using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// Extensions for enumeration values.
    /// </summary>
    public static class EnumExtensions {
        /// <summary>
        /// Gets the name given by the value's <see cref="DisplayAttribute" />, else the name of the
        /// enumeration member.
        /// </summary>
        public static string GetDisplayName(this Enum value) {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            var display = field == null ? null : field.GetCustomAttributes(typeof(DisplayAttribute), false).OfType<DisplayAttribute>().FirstOrDefault();
            return display != null ? display.GetName() ?? name : name;
        }
    }
    //--------------------------------------------------------------------
}
