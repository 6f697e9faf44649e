using System;
using Unity;

using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// Viewmodel for a wizard page.
    /// </summary>
    public abstract class WizardPageViewModelBase : ViewModelBase, IWizardPageViewModel
    {
        #region members
        /// <summary>
        /// Pages start valid and enabled but not active; the wizard decides which page becomes
        /// active.
        /// </summary>
        private bool isPageValid = true;
        private bool isPageEnabled = true;
        private bool isPageActive;
        #endregion

        #region Construction and destruction
        /// <summary>
        /// Constructor of the ViewModel for a single page
        /// </summary>
        /// <param name="container"></param>
        protected WizardPageViewModelBase(IUnityContainer container) : base(container)
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// Page validation status
        /// </summary>
        public bool IsPageValid
        {
            get
            {
                return isPageValid;
            }
            // Changes to validity raise only PropertyChanged, not NavigationRelatedStateChanged,
            // even though the event summary mentions validity.
            set
            {
                if (isPageValid != value)
                {
                    isPageValid = value;
                    OnPropertyChanged("IsPageValid");
                }
            }
        }

        /// <summary>
        /// Event fired when the page's enabled status or its general validity changes
        /// </summary>
        public event EventHandler<EventArgs> NavigationRelatedStateChanged;
        /// <summary>
        /// Code to fire the NavigationRelatedStateChanged event
        /// </summary>
        protected void OnNavigationRelatedStateChanged()
        {
            // Copying the handler into a local first means a subscriber that detaches between the
            // null check and the call cannot cause a null reference.
            var handler = NavigationRelatedStateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true if this page is the currently active one
        /// </summary>
        public bool IsPageActive
        {
            get
            {
                return isPageActive;
            }

            set
            {
                if (isPageActive != value)
                {
                    isPageActive = value;
                    OnPropertyChanged("IsPageActive");
                }
            }
        }

        /// <summary>
        /// The page's enabled status
        /// </summary>
        public bool IsPageEnabled
        {
            get
            {
                return isPageEnabled;
            }

            set
            {
                if (isPageEnabled != value)
                {
                    isPageEnabled = value;
                    // Navigation listeners are told about the change before the property change
                    // notification is raised, so they see the new value first; keep this order if
                    // listeners depend on it.
                    OnNavigationRelatedStateChanged();
                    OnPropertyChanged("IsPageEnabled");
                }
            }
        }
        /// <summary>
        /// Whether or not it can be directly navigated to by the step nav control
        /// </summary>
        public abstract bool CanNavigateDirectlyToPage { get; }
        /// <summary>
        /// The label to display in the step navigation control
        /// </summary>
        public abstract string StepLabel { get; }
        #endregion
    }
}
