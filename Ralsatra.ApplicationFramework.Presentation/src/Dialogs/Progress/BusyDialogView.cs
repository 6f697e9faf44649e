/*
 * Builds the busy dialog's view in code: a caption text block stacked above an indeterminate
 * progress bar 16 units high.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    /// <summary>
    /// The view of <see cref="BusyDialogViewModel"/>: the caption over an indeterminate bar.
    /// </summary>
    public class BusyDialogView : QiaViewBase, IBusyDialogView
    {
        public BusyDialogView()
        {
            var caption = new TextBlock();
            // The binding names no source, so it reads CaptionText from whatever DataContext the
            // view is given.
            caption.SetBinding(TextBlock.TextProperty, new Binding("CaptionText"));
            var panel = new StackPanel();
            panel.Children.Add(caption);
            panel.Children.Add(new ProgressBar { IsIndeterminate = true, Height = 16 });
            this.Content = panel;
        }
    }
}
