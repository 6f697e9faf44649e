/*
 * Lets a TextBox report whether its text fits in the visible area. Setting the attached
 * ComputeTextFitting to true computes the result once and subscribes to TextChanged and
 * SizeChanged, so the result is recomputed after every edit or resize. Setting it back to false
 * unsubscribes. The result is written to the attached DoesTextFit, which has only a public getter.
 */
namespace Ralsatra.Theme.AttachedProperties
{
    using System.Windows;
    using System.Windows.Controls;

    public static class TextBoxHelper
    {
        #region Attached Properties

        public static readonly DependencyProperty ComputeTextFittingProperty =
            DependencyProperty.RegisterAttached(
                "ComputeTextFitting",
                typeof(bool),
                typeof(TextBoxHelper),
                new PropertyMetadata(false, OnComputeTextFittingChanged));

        /// <summary>
        /// Default true, so a box that has never computed the result reads as fitting.
        /// </summary>
        public static readonly DependencyProperty DoesTextFitProperty =
            DependencyProperty.RegisterAttached(
                "DoesTextFit",
                typeof(bool),
                typeof(TextBoxHelper),
                new PropertyMetadata(true));

        public static bool GetComputeTextFitting(DependencyObject obj)
        {
            return (bool)obj.GetValue(ComputeTextFittingProperty);
        }

        public static void SetComputeTextFitting(DependencyObject obj, bool value)
        {
            obj.SetValue(ComputeTextFittingProperty, value);
        }

        public static bool GetDoesTextFit(DependencyObject obj)
        {
            return (bool)obj.GetValue(DoesTextFitProperty);
        }

        #endregion

        private static void OnComputeTextFittingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var textBox = obj as TextBox;
            // true.Equals on the boxed new value matches only a real true; any other value takes
            // the unsubscribe branch.
            if (true.Equals(e.NewValue))
            {
                ComputeTextFits(textBox);
                textBox.TextChanged += OnTextChanged;
                textBox.SizeChanged += OnSizeChanged;
            }
            else
            {
                textBox.TextChanged -= OnTextChanged;
                textBox.SizeChanged -= OnSizeChanged;
            }
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ComputeTextFits(sender as TextBox);
        }

        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeTextFits(sender as TextBox);
        }

        private static void ComputeTextFits(TextBox textBox)
        {
            // Skipped while the box has no DataContext, so DoesTextFit keeps its previous value
            // until a later text or size change arrives with a DataContext set.
            if (textBox.DataContext != null)
            {   
                // Forces a layout pass so the viewport and extent sizes reflect the current text
                // and size rather than the previous layout.
                textBox.UpdateLayout();

                // Text fits when the content extent is no larger than the viewport in both
                // directions: a 200x20 viewport with a 240x20 extent gives false.
                bool doesTextFit = textBox.ViewportHeight >= textBox.ExtentHeight && textBox.ViewportWidth >= textBox.ExtentWidth;
                // The value is written only when the result differs from the stored one.
                if (GetDoesTextFit(textBox) != doesTextFit)
                {
                    textBox.SetValue(DoesTextFitProperty, doesTextFit);
                }
            }
        }
    }
}
