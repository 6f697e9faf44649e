/*
 * View-model contract for a dialog that holds a barcode printer string and returns a
 * MessageBoxResult when shown.
 */
using System.ComponentModel;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Settings
{
  public interface IPrinterDialogViewModel : IViewModel, INotifyPropertyChanged
  {
    string BarcodePrinter { get; set; }

    MessageBoxResult ShowDialog();
  }
}
