using System;
using System.ComponentModel;
using System.Linq;

using Unity;

using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// An abstract base class that all wizard view models with fixed pages have to inherit.
    /// </summary>
    public abstract class FixedWizardViewModelBase : WizardViewModelBase
    {
        /// <summary>
        /// On Register all <see cref="IWizardPageViewModel"/> to be part of this wizard.
        /// </summary>
        protected abstract void OnRegisterFixedPageViewModels();

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedWizardViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        protected FixedWizardViewModelBase(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Registers a wizard page view model, that shall be part of this wizard.
        /// </summary>
        /// <param name="wizardPageViewModel"></param>
        protected void AddFixedPageViewModel(IFixedPageViewModel wizardPageViewModel)
        {
            // This overload refreshes command state; the overload taking a display name does not.
            Pages.Add(wizardPageViewModel);
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Registers a wizard page view model with a specified display name, that shall be part of this wizard.
        /// </summary>
        /// <param name="wizardPageViewModel"></param>
        /// <param name="displayName"></param>
        protected void AddFixedPageViewModel(IFixedPageViewModel wizardPageViewModel, string displayName)
        {
            // The display name is set before the page is added, so views bound to the collection
            // see it already named.
            wizardPageViewModel.DisplayName = displayName;
            Pages.Add(wizardPageViewModel);
        }

        /// <summary>
        /// Gets called when the validation state of one or more wizard pages changed.
        /// </summary>
        protected virtual void OnPagesValidationStateChanged()
        {
        }

        #region ViewModelBase implementation (COMPOSITE LIFETIME)

        /// <summary>
        /// Prepares the current view model.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Pages are registered during preparation, not in the constructor, so derived state
            // set up in constructors is ready first.
            OnRegisterFixedPageViewModels();
            // A wizard without pages cannot navigate, so preparation fails early.
            if (Pages.Count < 1)
            {
                throw new InvalidOperationException(TechnicalMessages.WizardViewModelBase_NoPagesHaveBeenRegisteredException);
            }

            // Each page is prepared against this wizard's scoped region manager and watched for
            // validity and navigation changes.
            foreach (IWizardPageViewModel page in Pages)
            {
                page.Prepare(ScopedRegionManager);
                page.PropertyChanged += WizardPageViewModel_PropertyChanged;
                page.NavigationRelatedStateChanged += WizardPageViewModel_NavigationRelatedStateChanged;
            }

            // Move to first enabled page
            IWizardPageViewModel firstEnabledPageViewModel = FindNextEnabledPage(null);
            // At least one page must be enabled, otherwise there is no page to start on.
            if (firstEnabledPageViewModel == null)
            {
                throw new InvalidOperationException(TechnicalMessages.WizardViewModelBase_NoPageHasBeenEnabledException);
            }
            MoveToPage(null, firstEnabledPageViewModel);
        }

        /// <summary>
        /// Activates the viewmodel.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (CurrentPage != null && CurrentPage.CanActivate)
            {
                CurrentPage.Activate();
            }
        }

        /// <summary>
        /// Deactivates the viewmodel.
        /// </summary>
        protected override void OnDeactivate()
        {
            // The current page is deactivated before the wizard itself, the reverse of activation
            // order.
            if (CurrentPage != null && CurrentPage.CanDeactivate)
            {
                CurrentPage.Deactivate();
            }

            base.OnDeactivate();
        }

        /// <summary>
        /// Releases all resources owned by this view model.
        /// </summary>
        protected override void OnRelease()
        {
            // Handlers are detached before disposal so a disposed page can no longer trigger
            // command updates here.
            foreach (IWizardPageViewModel page in Pages)
            {
                page.NavigationRelatedStateChanged -= WizardPageViewModel_NavigationRelatedStateChanged;
                page.PropertyChanged -= WizardPageViewModel_PropertyChanged;
                page.Dispose();
            }

            // The wizard owns its pages: they are disposed and cleared on release, so a released
            // wizard has no pages left.
            Pages.Clear();
            CurrentPage = null;
            base.OnRelease();
        }
        #endregion

        private void WizardPageViewModel_NavigationRelatedStateChanged(object sender, EventArgs e)
        {
            ReevaluateCommandsCanExecute();
        }

        private void WizardPageViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only validity changes are handled; other page property changes are ignored.
            if (PropertyHelper.GetPropertyName<WizardPageViewModelBase>(b => b.IsPageValid) == e.PropertyName)
            {
                ReevaluateCommandsCanExecute();
                OnPropertyChanged("AreAllPagesValid");
                OnPropertyChanged("IsAtLeastOnePageInvalid");
                OnPagesValidationStateChanged();
            }
        }

    }
}
