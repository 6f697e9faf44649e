/*
 * Code-behind for the advanced settings view: once loaded, it moves keyboard focus to the child
 * returned by FocusUtilities.FindFocusableChild, and it blocks the Space key in a numeric text
 * box.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.Advanced
{
    /// <summary>
    /// Interaction logic for AdvancedView.xaml
    /// </summary>
    public partial class AdvancedView : IAdvancedView
    {
        public AdvancedView()
        {
            InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
        
        private void FixedDigitsNumericTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before the text box gets the key, so marking Space handled
            // here means no space can be typed into it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
