using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    ///   A step marker, using a <see cref="ButtonBase" />.
    /// </summary>
    public class StepMarker : ButtonBase
    {
        /// <summary>
        ///   Identifies the CanNavigateDirectlyToPage dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Required to define dependency property.")]
        public static readonly DependencyProperty CanNavigateDirectlyToPageProperty;

        /// <summary>
        ///   Identifies the IsValid dependency property.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty;

        /// <summary>
        ///   Identifies the IsSelected dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty;

        /// <summary>
        ///   Initializes the <see cref="StepMarker" /> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Required to define dependency property.")]
        static StepMarker()
        {
            // StepMarker properties hold per-step state. Only IsValid starts as true, so a step
            // counts as valid until it is marked otherwise.
            CanNavigateDirectlyToPageProperty = DependencyProperty.Register(
                "CanNavigateDirectlyToPage", typeof (bool),
                typeof (StepMarker), new FrameworkPropertyMetadata(false));
            IsValidProperty = DependencyProperty.Register(
                "IsValid", typeof (bool), typeof (StepMarker), new FrameworkPropertyMetadata(true));
            IsSelectedProperty = DependencyProperty.Register(
                "IsSelected", typeof (bool), typeof (StepMarker), new FrameworkPropertyMetadata(false));

            // Without this override, the style is looked up under the ButtonBase key and the
            // StepMarker theme template would not apply.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof (StepMarker), new FrameworkPropertyMetadata(typeof (StepMarker)));
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this page can be accessed directly.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this page can be accessed directly; otherwise, <c>false</c>.
        /// </value>
        public bool CanNavigateDirectlyToPage
        {
            // Permission for a direct jump to this step. The default of false keeps navigation
            // sequential unless a step opts in.
            get { return (bool) GetValue(CanNavigateDirectlyToPageProperty); }
            set { SetValue(CanNavigateDirectlyToPageProperty, value); }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this page is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this page is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            // Defaults to true when unset.
            get { return (bool) GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this page is the selected page.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this page is the selected page; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get { return (bool) GetValue(IsSelectedProperty); }
            // Defaults to false, so no marker appears selected until one is set.
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
