namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using System;
    using System.Windows;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.Common.ObjectModel.DataModel.Monitoring;

    /// <summary>
    /// A modal dialog that shows a message of a run (or of a service or calibration task) and the
    /// options the user can answer it with.
    /// </summary>
    public interface IRunMessageDialogViewModel : IViewModel
    {
        /// <summary>Gets or sets a value indicating whether the help button is shown.</summary>
        bool IsHelpVisible { get; set; }

        MessageBoxResult ShowDialog(StatusMessage statusMessage);

        MessageBoxResult ShowDialog(StatusMessage statusMessage, Guid currentRunId);
    }
}
