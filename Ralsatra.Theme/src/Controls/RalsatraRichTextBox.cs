namespace Ralsatra.Theme.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Rich text box that shows its Text through a formatter; by default the text is XAML markup
    /// read by <see cref="XamlFormatter"/>.
    /// </summary>
    public class RalsatraRichTextBox : RichTextBox
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(RalsatraRichTextBox), new FrameworkPropertyMetadata(string.Empty, OnTextChanged));

        private IRichTextBoxTextFormatter textFormatter = new XamlFormatter();

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public IRichTextBoxTextFormatter TextFormatter
        {
            get { return textFormatter; }
            set { textFormatter = value; }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var richTextBox = (RalsatraRichTextBox)d;
            richTextBox.TextFormatter.SetText(richTextBox.Document, (string)e.NewValue);
        }
    }
}
