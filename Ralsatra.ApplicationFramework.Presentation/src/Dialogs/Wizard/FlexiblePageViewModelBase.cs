using Unity;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// Base for wizard pages that can be added to and removed from a running flexible wizard.
    /// </summary>
    public abstract class FlexiblePageViewModelBase : WizardPageViewModelBase, IFlexiblePageViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlexiblePageViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        protected FlexiblePageViewModelBase(IUnityContainer container)
            : base(container)
        {
        }
    }
}
