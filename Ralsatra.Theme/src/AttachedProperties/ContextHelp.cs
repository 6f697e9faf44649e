/*
 * Holds two string attached properties, Topic and GlobalContext. Both are registered with the
 * Inherits option, so a value set on a container flows down the element tree to every descendant
 * that does not set its own. Both default to null and have no change callbacks; other code reads
 * them through the static getters.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Windows;

    /// <summary>
    /// Defines attached properties for context help.
    /// </summary>
    public static class ContextHelp
    {
        #region Attached Properties

        /// <summary>
        /// Because of Inherits, GetTopic on a nested control returns the nearest ancestor's value:
        /// Topic set on a window and not on a button inside it gives the button the window's topic.
        /// </summary>
        public static readonly DependencyProperty TopicProperty =
            DependencyProperty.RegisterAttached("Topic", typeof(string), typeof(ContextHelp),
                                                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Inherited separately from Topic, so a control can take its topic from one ancestor and
        /// its global context from another.
        /// </summary>
        public static readonly DependencyProperty GlobalContextProperty =
                DependencyProperty.RegisterAttached("GlobalContext", typeof(string), typeof(ContextHelp),
                                                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        
        /// <summary>
        /// Setter of <see cref="TopicProperty"/>.
        /// </summary>
        public static void SetTopic(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(TopicProperty, value);
        }

        /// <summary>
        /// Getter of <see cref="TopicProperty"/>.
        /// </summary>
        public static string GetTopic(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(TopicProperty);
        }        
        
        /// <summary>
        /// Setter of <see cref="GlobalContextProperty"/>.
        /// </summary>
        public static void SetGlobalContext(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(GlobalContextProperty, value);
        }

        /// <summary>
        /// Getter of <see cref="GlobalContextProperty"/>.
        /// </summary>
        public static string GetGlobalContext(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(GlobalContextProperty);
        }

        #endregion
    }
}
