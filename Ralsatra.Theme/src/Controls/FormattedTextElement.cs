namespace Ralsatra.Theme.Controls
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using Ralsatra.Theme.Converters;

    /// <summary>
    /// Simple text element derived from framework element with the ability to render formatted text.
    /// </summary>
    public class FormattedTextElement : FrameworkElement
    {
        /// <summary>
        /// Dependency text.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text),
                typeof(string),
                typeof(FormattedTextElement),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(OnTextChanged)));

        /// <summary>
        /// Convert the flow document into formatted text.
        /// </summary>
        private static readonly FlowDocumentToFormattedTextConverter flowDocumentToFormattedTextConverter =
            new FlowDocumentToFormattedTextConverter();

        /// <summary>
        /// Convert the string into the flow document.
        /// </summary>
        private static readonly StringToFlowDocumentConverter stringToFlowDocumentConverter =
            new StringToFlowDocumentConverter();

        /// <summary>
        /// Gets or sets the internal text representation.
        /// </summary>
        private FormattedText FormattedText { get; set; }

        /// <summary>
        /// Gets or sets the plain text.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }

            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Callback which will be executed when the dependency property was changed.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="e">Changed event args.</param>
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FormattedTextElement element = d as FormattedTextElement;

            // A null value skips conversion, so the last converted FormattedText is kept.
            if (element != null && e.NewValue != null)
            {
                // Both converters are static and shared by every element. The text goes through
                // two steps: it is first turned into a FlowDocument, then into FormattedText. A
                // direct cast throws if a converter returns another type.
                FlowDocument flowDocument = (FlowDocument)stringToFlowDocumentConverter.Convert(e.NewValue, typeof(FlowDocument), null, CultureInfo.CurrentUICulture);

                element.FormattedText =
                    (FormattedText)flowDocumentToFormattedTextConverter.Convert(
                        flowDocument,
                        typeof(FormattedText),
                        null,
                        CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// Measure the size of the element.
        /// </summary>
        /// <param name="availableSize">Available size.</param>
        /// <returns>Requested size.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (FormattedText != null)
            {
                // The requested size is exactly the text's extent and ignores availableSize. For
                // example, text 120 wide and 16 high asks for 120x16 even when only 80 is
                // available.
                return new Size(this.FormattedText.Width, this.FormattedText.Height);
            }

            // With no converted text yet, the element falls back to the base size.
            return base.MeasureOverride(availableSize);
        }

        /// <summary>
        /// Render the formatted text.
        /// </summary>
        /// <param name="drawingContext">Drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (FormattedText == null)
            {
                base.OnRender(drawingContext);
                return;
            }

            // The text is drawn at the origin, which lines it up with the size measured above.
            drawingContext.DrawText(FormattedText, new Point(0, 0));
        }
    }
}
