namespace DraviTec.CoreApp.Controls.Behaviors
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Visual tree look-ups the behaviors use to reach the view that hosts their control.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Walks up the visual tree (the logical tree where there is no visual parent) and returns
        /// the nearest ancestor of type <typeparamref name="T"/>, or null when there is none.
        /// </summary>
        public static T FindParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = GetParent(element);
            while (parent != null)
            {
                var found = parent as T;
                if (found != null)
                {
                    return found;
                }

                parent = GetParent(parent);
            }

            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
            {
                var visualParent = VisualTreeHelper.GetParent(element);
                if (visualParent != null)
                {
                    return visualParent;
                }
            }

            return LogicalTreeHelper.GetParent(element);
        }
    }
}
