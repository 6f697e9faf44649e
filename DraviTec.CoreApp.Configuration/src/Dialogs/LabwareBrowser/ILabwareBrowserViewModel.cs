namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareBrowser
{
    using System.Windows;
    using DraviTec.Common.ObjectModel.Worktable;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The labware browser: a modal dialog in which the user picks either a plate, or a tube
    /// together with the adapter that holds it.
    /// </summary>
    public interface ILabwareBrowserViewModel : IViewModel
    {
        Plate SelectedPlate { get; set; }

        Tube SelectedTube { get; set; }

        Adapter SelectedAdapter { get; set; }

        MessageBoxResult ShowDialog(string caption);
    }
}
