/*
 * Menu bar view model contract exposing framework undo and redo commands, a settable
 * authentication dialog visibility flag and the current environment string, with change
 * notification and disposal inherited from the base interfaces.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Dialogs
{
    public interface IMenuBarViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool AuthenticationDialogVisible { get; set; }

        RalsatraCommand UndoCommand { get; }

        RalsatraCommand RedoCommand { get; }

        string CurrentEnvironment { get; set; }
    }
}
