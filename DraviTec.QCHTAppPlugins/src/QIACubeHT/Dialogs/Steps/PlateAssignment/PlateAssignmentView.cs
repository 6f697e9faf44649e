namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the plate assignment step, which the module registers for its view model. The first commit
    /// has no markup for it: it is the plain view base.
    /// </summary>
    public class PlateAssignmentView : QiaViewBase, IPlateAssignmentView
    {
    }
}
