namespace Ralsatra.Theme.Controls
{
    using System.Windows.Documents;

    /// <summary>
    /// Turns the text of a <see cref="RalsatraRichTextBox"/> into its document and back.
    /// </summary>
    public interface IRichTextBoxTextFormatter
    {
        string GetText(FlowDocument flowDocument);

        void SetText(FlowDocument flowDocument, string text);
    }
}
