using System;
using System.ComponentModel;
using System.Linq;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// An abstract base class for all wizard view models that contain dynamic view models.
    /// </summary>
    public abstract class FlexibleWizardViewModelBase : FixedWizardViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlexibleWizardViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        protected FlexibleWizardViewModelBase(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Registers a flexible page view model that shall be part of this wizard.
        /// </summary>
        /// <param name="wizardPageViewModel">The wizard page view model.</param>
        protected void AddFlexiblePageViewModel(IFlexiblePageViewModel wizardPageViewModel)
        {
            // Adding the same page twice would prepare it and subscribe its handlers twice, so
            // duplicates are rejected.
            if (Pages.Contains(wizardPageViewModel))
            {
                throw new RalsatraException(new RalsatraMessage(TechnicalMessages.MessageKeys.FlexibleWizardViewModelBase_PageAlreadyAdded));
            }

            Pages.Add(wizardPageViewModel);

            // Unlike fixed pages, which are prepared together in OnPrepare, a flexible page is
            // prepared as soon as it is added, so the wizard must already have a scoped region
            // manager.
            wizardPageViewModel.Prepare(ScopedRegionManager);
            wizardPageViewModel.PropertyChanged += WizardPageViewModel_PropertyChanged;
            wizardPageViewModel.NavigationRelatedStateChanged += WizardPageViewModel_NavigationRelatedStateChanged;
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Registers a flexible page view model that shall be part of this wizard.
        /// </summary>
        /// <param name="wizardPageViewModel">The wizard page view model.</param>
        /// <param name="displayName">The display name.</param>
        protected void AddFlexiblePageViewModel(IFlexiblePageViewModel wizardPageViewModel, string displayName)
        {
            wizardPageViewModel.DisplayName = displayName;
            AddFlexiblePageViewModel(wizardPageViewModel);
        }

        protected void RemoveFlexiblePageViewModel(IFlexiblePageViewModel wizardPageViewModel)
        {
            // The current page cannot be removed, because navigation would be left without a
            // current page.
            if(CurrentPage == wizardPageViewModel)
            {
                throw new RalsatraException(new RalsatraMessage(TechnicalMessages.MessageKeys.FlexibleWizardViewModelBase_CannotRemoveCurrentPage));
            }

            if(!Pages.Contains(wizardPageViewModel))
            {
                throw new RalsatraException(new RalsatraMessage(TechnicalMessages.MessageKeys.FlexibleWizardViewModelBase_NoPageToRemove));
            }

            // The page is removed from the collection, unsubscribed and then disposed; the wizard
            // owns it from the moment it is added.
            Pages.Remove(wizardPageViewModel);
            wizardPageViewModel.NavigationRelatedStateChanged -= WizardPageViewModel_NavigationRelatedStateChanged;
            wizardPageViewModel.PropertyChanged -= WizardPageViewModel_PropertyChanged;
            wizardPageViewModel.Dispose();

            ReevaluateCommandsCanExecute();
        }

        #region Event Handlers

        /// <summary>
        /// These handlers are private to this class, so they are separate delegates from the base
        /// class handlers that OnPrepare subscribes.
        /// </summary>
        private void WizardPageViewModel_NavigationRelatedStateChanged(object sender, EventArgs e)
        {
            ReevaluateCommandsCanExecute();
        }

        private void WizardPageViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertyHelper.GetPropertyName<WizardPageViewModelBase>(b => b.IsPageValid))
            {
                ReevaluateCommandsCanExecute();
                OnPropertyChanged("AreAllPagesValid");
                OnPropertyChanged("IsAtLeastOnePageInvalid");
                OnPagesValidationStateChanged();
            }
        }
        #endregion
    }
}
