using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// A wizard, composed of steps through which the user progresses using Back/Next buttons.
    /// </summary>
    [TemplatePart(Name = "PART_SelectedPageHost", Type = typeof(ContentPresenter))]
    [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Required to define dependency property.")]
    public class Wizard : ItemsControl
    {
        /// <summary>
        /// Identifies the SelectedPage dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedPageProperty;

        /// <summary>
        /// Identifies the SelectedPageTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedPageTemplateProperty;

        /// <summary>
        /// Identifies the page width dependency property.
        /// </summary>
        public static readonly DependencyProperty StepWidthProperty;

        /// <summary>
        /// Gets or sets the selected page.
        /// </summary>
        public object SelectedPage
        {
            // The page currently shown, presumably in PART_SelectedPageHost. It is held as object
            // so any item type from Items can be used.
            get { return GetValue(SelectedPageProperty); }
            set { SetValue(SelectedPageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected page template.
        /// </summary>
        public DataTemplate SelectedPageTemplate
        {
            // The template used to render SelectedPage, separate from the item template used for
            // the step list.
            get { return (DataTemplate)GetValue(SelectedPageTemplateProperty); }
            set { SetValue(SelectedPageTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the page.
        /// </summary>
        public double StepWidth
        {
            get { return (double)GetValue(StepWidthProperty); }
            set { SetValue(StepWidthProperty, value); }
        }

        /// <summary>
        /// Initializes the <see cref="Wizard"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Required to define dependency property.")]
        static Wizard()
        {
            // All three properties are registered in the static constructor so the identifier
            // fields are set before any Wizard instance exists.
            SelectedPageProperty = DependencyProperty.Register(
                "SelectedPage", typeof(object), typeof(Wizard), new FrameworkPropertyMetadata(null));
            SelectedPageTemplateProperty = DependencyProperty.Register(
                "SelectedPageTemplate", typeof(DataTemplate), typeof(Wizard), new FrameworkPropertyMetadata(null));
            StepWidthProperty = DependencyProperty.Register(
                "StepWidth", typeof(double), typeof(Wizard), new FrameworkPropertyMetadata(null));

            // This makes the theme style keyed on Wizard apply. Without it, ItemsControl's default
            // style would be used and the template part would not exist.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Wizard), new FrameworkPropertyMetadata(typeof(Wizard)));
        }
    }
}
