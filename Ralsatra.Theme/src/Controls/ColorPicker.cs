/*
 * Builds a drop-down color chooser: checking the template's toggle button opens a popup that holds
 * a PickerPalette, and picking a color there writes SelectedColor, closes the popup and raises
 * SelectedColorChanged. Palette handlers are attached when the popup opens and detached by
 * whichever of them fires first. SelectedColor changes made in code flow the other way, into the
 * palette's SelectedItem, with isUpdatingSelection guarding against write-back. Closing the popup,
 * whether by a pick, a click on the current color or a click outside, unchecks the toggle button.
 */
#define CODE_ANALYSIS
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

[assembly: SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithComplianceAttribute", Justification = "AB: CLC Assembly")]

namespace Ralsatra.Theme.Controls
{
    [TemplatePart(Name = PartToggleButton, Type = typeof(ToggleButton))]
    [TemplatePart(Name = PartPopup, Type = typeof(Popup))]
    [TemplatePart(Name = PartRoot, Type = typeof(Grid))]
    [TemplatePart(Name = PartPalette, Type = typeof(PickerPalette))]
    public class ColorPicker : Control
    {
        /// <summary>
        /// These are the names the template must give its parts. The toggle button, root and
        /// palette are cast directly, while the popup is looked up with "as" and is wired only when
        /// it is present.
        /// </summary>
        private const string PartToggleButton = "PART_ToggleButton";  
        private const string PartPopup = "PART_Popup";
        private const string PartRoot = "PART_Root";
        private const string PartPalette = "PART_Palette";

        private ToggleButton toggleButton;
        private Grid root;
        private Popup popup;
        private PickerPalette palette;
        /// <summary>
        /// This flag is true only while OnSelectedColorPropertyChanged pushes a value into the
        /// palette, so a SelectionChanged caused by that push is not written back to SelectedColor.
        /// </summary>
        private bool isUpdatingSelection;

        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Required to define dependency property.")]
        static ColorPicker()
        {
            // SelectedColor is typed as object, defaults to Colors.Black and binds two-way by
            // default; every change runs OnSelectedColorPropertyChanged.
            SelectedColorProperty = DependencyProperty.Register(
                "SelectedColor",
                typeof(object),
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorPropertyChanged));

            // CreateDefaultColors runs once, here, so every picker that never sets AvailableColors
            // shares that same empty list.
            AvailableColorsProperty = DependencyProperty.Register(
                "AvailableColors",
                typeof(IList<Color>),
                typeof(ColorPicker),
                new UIPropertyMetadata(CreateDefaultColors()));

            // Direct routing means only handlers on the picker itself receive
            // SelectedColorChanged.
            SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
                "SelectedColorChanged",
                RoutingStrategy.Direct,
                typeof(RoutedEventHandler),
                typeof(ColorPicker));

            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorPicker),
                new FrameworkPropertyMetadata(typeof(ColorPicker)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            toggleButton = (ToggleButton)GetTemplateChild(PartToggleButton);
            toggleButton.Checked += new RoutedEventHandler(this.ToggleButton_Checked);
            toggleButton.Unchecked += new RoutedEventHandler(this.ToggleButton_Unchecked);

            root = (Grid)GetTemplateChild(PartRoot);
            palette = (PickerPalette)GetTemplateChild(PartPalette);
            // This catches up on any SelectedColor set before the template existed, because the
            // property callback skips the palette while it is null.
            palette.SelectedItem = SelectedColor;

            popup = GetTemplateChild(PartPopup) as Popup;
            if (popup != null)
            {
                popup.Placement = PlacementMode.Right;
                popup.PlacementTarget = root;
                // With StaysOpen false, a click outside closes the popup, and Popup_Closed then
                // unchecks the toggle button.
                popup.StaysOpen = false;
                popup.Opened += new System.EventHandler(Popup_Opened);
                popup.Closed += new System.EventHandler(Popup_Closed);
            }
        }

        /// <summary>
        /// Passes keyboard focus on to the toggle button, which stays focusable only while it holds
        /// that focus; ToggleButton_LostFocus detaches itself and makes the button unfocusable
        /// again.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            toggleButton.Focusable = true;
            toggleButton.Focus();
            toggleButton.TabIndex = this.TabIndex;
            toggleButton.LostFocus += ToggleButton_LostFocus;
        }

        private void ToggleButton_LostFocus(object sender, RoutedEventArgs e)
        {
            toggleButton.LostFocus -= ToggleButton_LostFocus;
            toggleButton.Focusable = false;
        }

        void Popup_Closed(object sender, System.EventArgs e)
        {
            toggleButton.IsChecked = false;
        }

        void Popup_Opened(object sender, System.EventArgs e)
        {
            // Removing each handler before adding it keeps it attached once, however often the
            // popup opens.
            palette.SelectionChanged -= new SelectionChangedEventHandler(Palette_SelectedColorChanged);
            palette.SelectionMaintained -= new RoutedEventHandler(Palette_SelectionMaintained);
            palette.SelectionChanged += new SelectionChangedEventHandler(Palette_SelectedColorChanged);
            palette.SelectionMaintained += new RoutedEventHandler(Palette_SelectionMaintained);
        }

        /// <summary>
        /// This is raised when the user clicks the color that is already selected, which changes no
        /// selection, so closing the popup here still ends the pick.
        /// </summary>
        void Palette_SelectionMaintained(object sender, RoutedEventArgs e)
        {
            palette.SelectionMaintained -= new RoutedEventHandler(Palette_SelectionMaintained);
            palette.SelectionChanged -= new SelectionChangedEventHandler(Palette_SelectedColorChanged);
            popup.IsOpen = false;
        }

        void Palette_SelectedColorChanged(object sender, SelectionChangedEventArgs e)
        {
            palette.SelectionMaintained -= new RoutedEventHandler(Palette_SelectionMaintained);
            palette.SelectionChanged -= new SelectionChangedEventHandler(Palette_SelectedColorChanged);

            // AddedItems is empty when the selection is cleared, and its first item is cast to
            // Color, so the palette must hold Color values.
            if (e.AddedItems.Count > 0 && !isUpdatingSelection)
            {
                SelectedColor = (Color)e.AddedItems[0];
            }

            popup.IsOpen = false;
            // The event is raised even when SelectedColor was not written here, for example after
            // a cleared selection or a code-driven update.
            OnSelectedColorChanged();
        }

        void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = true;
        }

        void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = false;
        }

        #region SelectedColor dependency property
        public static readonly DependencyProperty SelectedColorProperty;
        public object SelectedColor
        {
            get { return GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
        #endregion

        #region AvailableColors dependency property
        public static readonly DependencyProperty AvailableColorsProperty;

        [SuppressMessage("Microsoft.Usage", "CA2227", Justification = "Required to define dependency property.")]
        public IList<Color> AvailableColors
        {
            get { return (IList<Color>)GetValue(AvailableColorsProperty); }
            set { SetValue(AvailableColorsProperty, value); }
        }
        #endregion

        #region Custom events
        public static readonly RoutedEvent SelectedColorChangedEvent;

        public event RoutedEventHandler SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        protected virtual void OnSelectedColorChanged()
        {
            RaiseEvent(new RoutedEventArgs(SelectedColorChangedEvent, this));
        }
        #endregion

        /// <summary>
        /// Before the template is applied the palette is null and nothing happens; OnApplyTemplate
        /// makes up for that.
        /// </summary>
        private static void OnSelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = d as ColorPicker;
            if (picker != null && picker.palette != null)
            {
                picker.isUpdatingSelection = true;
                picker.palette.SelectedItem = e.NewValue;
                picker.isUpdatingSelection = false;
            }
        }

        private static IList<Color> CreateDefaultColors()
        {
            var retval = new List<Color>();
            return retval;
        }
    }
}
