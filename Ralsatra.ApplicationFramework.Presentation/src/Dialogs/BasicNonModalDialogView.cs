/*
 * Builds the non-modal dialog's content in code: a text block and an OK button stacked vertically.
 * Both are bound by path only, so they resolve against the view model set as data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// The view of <see cref="BasicNonModalDialogViewModel"/>: the dialog name and a close button.
    /// </summary>
    public class BasicNonModalDialogView : QiaViewBase, IBasicNonModalDialogView
    {
        public BasicNonModalDialogView()
        {
            var text = new TextBlock();
            text.SetBinding(TextBlock.TextProperty, new Binding("DisplayName"));
            // The button passes MessageBoxResult.OK to CloseCommand as its parameter.
            var closeButton = new Button { Content = "OK", CommandParameter = MessageBoxResult.OK };
            closeButton.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            var panel = new StackPanel();
            panel.Children.Add(text);
            panel.Children.Add(closeButton);
            this.Content = panel;
        }
    }
}
