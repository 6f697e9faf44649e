using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;

namespace Ralsatra.Theme.Converters
{
    /// <summary>
    /// A two-way converter between a plain string and a <see cref="FlowDocument"/>.
    /// </summary>
    [ValueConversion(typeof(string), typeof(FlowDocument))]
    public class StringToFlowDocumentConverter : IValueConverter
    {
        /// <summary>
        /// The start wrapper tag.
        /// </summary>
        private const string WrapperStartTag = "<Root>";

        /// <summary>
        /// The end wrapper tag.
        /// </summary>
        private const string WrapperEndTag = "</Root>";

        /// <summary>
        /// The xaml namespace.
        /// </summary>
        private const string XamlSchemaReference = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>
        /// The arial font family. Used to specify a default font family if none is specified.
        /// </summary>
        private static readonly FontFamily ArialFontFamily = (FontFamily)new FontFamilyConverter().ConvertFrom("Arial");

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is
        /// used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string richText = (string)value;

            var isSimpleString = false;
            var originalString = richText;
            // A document passed as the parameter is filled in place and keeps its own font
            // settings. Otherwise a fresh document uses Arial at size 12.
            var flowDocument = (FlowDocument)parameter ?? new FlowDocument { FontFamily = ArialFontFamily, FontSize = 12 };

            // The range covers the whole document, so the later Load replaces all existing content
            // rather than appending.
            var flowDocumentXaml = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
            XNamespace xamlSchemaReference = XamlSchemaReference;

            // Wrapping lets several top-level elements or mixed text parse as one XML document.
            // For example, "<Bold>a</Bold><Italic>b</Italic>" becomes a single Root element.
            richText = WrapperStartTag + richText + WrapperEndTag;

            XDocument xamlDocument;
            try
            {
                // A bare ampersand is not allowed in XML and would make Parse throw.
                richText = Regex.Replace(richText, "&(?!(?:amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;");

                xamlDocument = XDocument.Parse(richText, LoadOptions.PreserveWhitespace);

                // Only child elements count as markup. Text with no elements goes the plain-text
                // route and keeps its original characters.
                if (xamlDocument.Root.HasElements)
                {
                    var outputDocument = new XDocument();
                    var sectionElement = new XElement(xamlSchemaReference + "Section", new XAttribute("xmlns", XamlSchemaReference), xamlDocument.Root.Elements());
                    outputDocument.Add(sectionElement);
                    // Children parsed without a namespace are written with xmlns="" under the
                    // namespaced Section. Removing that lets them inherit the presentation
                    // namespace that XAML loading expects.
                    richText = outputDocument.ToString(SaveOptions.DisableFormatting).Replace("xmlns=\"\"", string.Empty);
                }
                else
                {
                    isSimpleString = true;
                }
            }
            catch (XmlException)
            {
                // Input that is not well-formed XML is shown as literal text.
                isSimpleString = true;
            }

            if (isSimpleString)
            {
                richText = originalString ?? string.Empty;

                var document = new XDocument();
                // CDATA keeps characters such as < and & literal inside the paragraph instead of
                // having them read as markup.
                var sectionElement = new XElement(xamlSchemaReference + "Section", new XAttribute("xmlns", XamlSchemaReference), new XElement("Paragraph", new XCData(richText)));
                document.Add(sectionElement);
                richText = document.ToString(SaveOptions.DisableFormatting).Replace("xmlns=\"\"", string.Empty);
            }

            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(richText));

            try
            {
                // If the markup is not valid XAML, the same stream is offered as plain text.
                flowDocumentXaml.Load(stream, DataFormats.Xaml);
            }
            catch (XamlParseException)
            {
                stream.Position = 0;
                flowDocumentXaml.Load(stream, DataFormats.Text);
            }
            finally
            {
                stream.Dispose();
            }

            return flowDocument;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is
        /// used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            FlowDocument flowDocument = (FlowDocument)value;
            var flowDocumentXaml = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);

            using (var stream = new MemoryStream())
            {
                // The result is XAML markup of the content, not plain text. Convert reads it back
                // as elements.
                flowDocumentXaml.Save(stream, DataFormats.Xaml);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
