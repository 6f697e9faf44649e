using System;
using Microsoft.Practices.Composite.Regions;
using Unity;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Base class of dialogs that are shown in the dialog region without blocking the caller.
    /// Show prepares and activates the dialog; closing deactivates and releases it and raises
    /// <see cref="Closed"/>.
    /// </summary>
    public abstract class NonModalDialogViewModelBase : DialogViewModelBase
    {
        protected NonModalDialogViewModelBase(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Raised after the dialog has been closed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// The region the dialog is shown in.
        /// </summary>
        protected virtual string DialogRegionName
        {
            get { return "ModalDialogRegion"; }
        }

        /// <summary>
        /// Shows the dialog in its dialog region and returns at once.
        /// </summary>
        public void Show()
        {
            var regionManager = Container.Resolve<IRegionManager>();
            Prepare(regionManager, DialogRegionName);
            Activate();
        }

        protected override void OnDialogClosed()
        {
            if (CanDeactivate)
            {
                Deactivate();
            }

            if (CanRelease)
            {
                Release();
            }

            var closed = this.Closed;
            if (closed != null)
            {
                closed(this, EventArgs.Empty);
            }
        }
    }
}
