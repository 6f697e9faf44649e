using System;
using System.Windows;
using System.Windows.Media;

namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    /// <summary>
    /// Searches the visual tree of an element.
    /// </summary>
    public static class VisualTreeUtils
    {
        /// <summary>
        /// Returns the first descendant of <paramref name="element"/> (or the element itself)
        /// of type <paramref name="type"/>, depth first, or null.
        /// </summary>
        public static Visual GetDescendantByType(this Visual element, Type type)
        {
            if (element == null)
            {
                return null;
            }

            if (type.IsInstanceOfType(element))
            {
                return element;
            }

            var frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                // The template parts exist only once the template was applied.
                frameworkElement.ApplyTemplate();
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var found = GetDescendantByType(VisualTreeHelper.GetChild(element, i) as Visual, type);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
