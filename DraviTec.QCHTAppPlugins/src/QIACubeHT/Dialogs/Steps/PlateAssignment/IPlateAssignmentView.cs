namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the PlateAssignmentView.
    /// </summary>
    public interface IPlateAssignmentView : IView
    {
    }
}
