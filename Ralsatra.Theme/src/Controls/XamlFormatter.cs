using System.Windows.Documents;
using Ralsatra.Theme.Converters;
using System.Globalization;

namespace Ralsatra.Theme.Controls
{
    /// <summary>
    /// An XAML formatter extension that wraps a <see cref="StringToFlowDocumentConverter"/>.
    /// </summary>
    public class XamlFormatter : IRichTextBoxTextFormatter
    {
        /// <summary>
        /// One converter instance is shared by all formatters. It keeps no per-call state, since
        /// everything it needs comes in through the arguments.
        /// </summary>
        private static readonly StringToFlowDocumentConverter stringToFlowDocumentConverter = new StringToFlowDocumentConverter();

        /// <summary>
        /// Gets the textual representation of the flowDocument.
        /// </summary>
        /// <param name="flowDocument">The flow document in the rich text control.</param>
        /// <returns>
        /// A string that is a textual representation of the contents of the RichTextBox control.
        /// </returns>
        public string GetText(FlowDocument flowDocument)
        {
            // The returned string is XAML markup from the converter, not the plain text of the
            // document.
            return (string)stringToFlowDocumentConverter.ConvertBack(flowDocument, typeof(string), null, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Converts the specified text to the rich text that is displayed in the RichTextBox control.
        /// </summary>
        /// <param name="flowDocument">The flow document in the rich text control.</param>
        /// <param name="text">The text being assigned to the Text property.</param>
        public void SetText(FlowDocument flowDocument, string text)
        {
            // Passing the control's own document as the parameter makes the converter fill it in
            // place. The return value is therefore not needed.
            stringToFlowDocumentConverter.Convert(text, typeof(FlowDocument), flowDocument, CultureInfo.CurrentUICulture);
        }
    }
}
