/*
 * Flattens a FlowDocument into one string while recording the offset at which each Run starts,
 * then builds a FormattedText in the document's font and reapplies each Run's font family, size,
 * style, weight and brush over its range. AppendBlocks walks Sections and Paragraphs, and
 * AppendInlines walks Spans, Runs and LineBreaks. Both append to the same StringBuilder and offset
 * list, so every recorded offset is a position in the final string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace Ralsatra.Theme.Converters
{
    /// <summary>
    /// Turns a FlowDocument into one FormattedText that keeps the font of each run. Blocks and line
    /// breaks become new lines.
    /// </summary>
    [ValueConversion(typeof(FlowDocument), typeof(FormattedText))]
    public class FlowDocumentToFormattedTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a FlowDocument throws InvalidCastException here; null passes the
            // cast and fails at the Blocks access below.
            var flowDocument = (FlowDocument)value;
            var text = new StringBuilder();
            var runs = new List<KeyValuePair<int, Run>>();

            AppendBlocks(flowDocument.Blocks, text, runs);

            // The document's own font and brush cover all the text, new lines included, before
            // each run's range is overridden.
            var formattedText = new FormattedText(
                text.ToString(),
                culture,
                flowDocument.FlowDirection,
                new Typeface(flowDocument.FontFamily, flowDocument.FontStyle, flowDocument.FontWeight, flowDocument.FontStretch),
                flowDocument.FontSize,
                flowDocument.Foreground);

            foreach (var entry in runs)
            {
                Run run = entry.Value;
                // Example: paragraphs "Hi" and "you" give "Hi" + NewLine + "you"; with a
                // two-character NewLine the second run starts at 4 and spans 3 characters.
                int length = run.Text.Length;
                formattedText.SetFontFamily(run.FontFamily, entry.Key, length);
                formattedText.SetFontSize(run.FontSize, entry.Key, length);
                formattedText.SetFontStyle(run.FontStyle, entry.Key, length);
                formattedText.SetFontWeight(run.FontWeight, entry.Key, length);
                formattedText.SetForegroundBrush(run.Foreground, entry.Key, length);
            }

            return formattedText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static void AppendBlocks(IEnumerable<Block> blocks, StringBuilder text, List<KeyValuePair<int, Run>> runs)
        {
            foreach (Block block in blocks)
            {
                // Blocks other than Section and Paragraph, such as lists and tables, add no text.
                var section = block as Section;
                var paragraph = block as Paragraph;
                if (section != null)
                {
                    AppendBlocks(section.Blocks, text, runs);
                }
                else if (paragraph != null)
                {
                    // No new line precedes the first text; an empty first paragraph adds nothing,
                    // so the next paragraph also starts without one.
                    if (text.Length > 0)
                    {
                        text.Append(Environment.NewLine);
                    }

                    AppendInlines(paragraph.Inlines, text, runs);
                }
            }
        }

        private static void AppendInlines(IEnumerable<Inline> inlines, StringBuilder text, List<KeyValuePair<int, Run>> runs)
        {
            foreach (Inline inline in inlines)
            {
                var run = inline as Run;
                var span = inline as Span;
                // Empty runs are skipped, so no zero-length range is recorded; Bold, Italic,
                // Hyperlink and other Span types are walked for their inlines.
                if (run != null && run.Text.Length > 0)
                {
                    runs.Add(new KeyValuePair<int, Run>(text.Length, run));
                    text.Append(run.Text);
                }
                else if (span != null)
                {
                    AppendInlines(span.Inlines, text, runs);
                }
                else if (inline is LineBreak)
                {
                    text.Append(Environment.NewLine);
                }
            }
        }
    }
}
