/*
 * Extends ListBox so that a mouse press on the item that is already selected raises
 * SelectionMaintained, a bubbling routed event. Such a press changes nothing, so SelectionChanged
 * would stay silent, and this event gives listeners such as ColorPicker a signal that the user
 * chose the current item again.
 */
#define CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Ralsatra.Theme.Controls
{
    public class PickerPalette : ListBox
    {
        #region SelectionMaintained RoutedEvent
        public static readonly RoutedEvent SelectionMaintainedEvent;

        public event RoutedEventHandler SelectionMaintained
        {
            add { AddHandler(SelectionMaintainedEvent, value); }
            remove { RemoveHandler(SelectionMaintainedEvent, value); }
        }
        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1810", Justification = "Required to define dependency property.")]
        static PickerPalette()
        {
            SelectionMaintainedEvent = EventManager.RegisterRoutedEvent(
               "SelectionMaintained",
               RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<Color>),
                typeof(PickerPalette));

            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PickerPalette),
                new FrameworkPropertyMetadata(typeof(PickerPalette)));
        }
        
        /// <summary>
        /// The preview handler runs before the ListBox handles the press, so SelectedItem still
        /// holds the earlier selection. Any mouse button counts. ContainerFromItem returns null
        /// when the selected item has no generated container, for example when it is scrolled out
        /// under virtualization, and then nothing is raised.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);

            if (SelectedItem != null)
            {
                var selected = (FrameworkElement)ItemContainerGenerator.ContainerFromItem(SelectedItem);
                if (selected != null && selected.IsMouseOver)
                {
                    OnSelectionMaintained();
                }
            }
        }

        private void OnSelectionMaintained()
        {
            // Because no Source is set, RaiseEvent uses this palette as the source.
            var newEventArgs = new RoutedEventArgs
            {
                RoutedEvent = SelectionMaintainedEvent,
            };
            RaiseEvent(newEventArgs);
        }
    }
}
