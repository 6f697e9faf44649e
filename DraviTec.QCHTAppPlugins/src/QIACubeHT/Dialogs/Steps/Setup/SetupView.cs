namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The view of the setup step, which the module registers for its view model. The first commit
    /// has no markup for it: it is the plain view base.
    /// </summary>
    public class SetupView : QiaViewBase, ISetupView
    {
    }
}
