namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using System.Windows;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.Common.ObjectModel.DataModel.Monitoring;

    /// <summary>
    /// A modal dialog that shows the help text for a run message.
    /// </summary>
    public interface IRunMessageHelpDialogViewModel : IViewModel
    {
        MessageBoxResult ShowDialog(string title, StatusMessage statusMessage);

        void Close();
    }
}
