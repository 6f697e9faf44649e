using System.Windows.Controls;
using System.Windows.Data;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The view of the default environment preview: the display name of the environment.
    /// </summary>
    public class DefaultEnvironmentPreviewView : QiaViewBase, IDefaultEnvironmentPreviewView
    {
        public DefaultEnvironmentPreviewView()
        {
            var displayName = new TextBlock();
            displayName.SetBinding(TextBlock.TextProperty, new Binding("DisplayName"));
            this.Content = displayName;
        }
    }
}
