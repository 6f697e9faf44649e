using System.ComponentModel;
using System.Windows.Input;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// A command that can be shown or hidden.
    /// </summary>
    public interface IRalsatraCommand : ICommand, INotifyPropertyChanged
    {
        bool IsVisible { get; set; }

        void RaiseCanExecuteChanged();
    }
}
