using Unity;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// A ViewModel for a page that is fixed in the flow, i.e. cannot be moved, has a pre-determined collapse/expand state, and a clickable header.
    /// </summary>
    public abstract class FixedPageViewModelBase : WizardPageViewModelBase, IFixedPageViewModel
    {
        /// <summary>
        /// The base ctor
        /// </summary>
        /// <param name="container"></param>
        protected FixedPageViewModelBase(IUnityContainer container) : base(container)
        {
        }
    }
}
