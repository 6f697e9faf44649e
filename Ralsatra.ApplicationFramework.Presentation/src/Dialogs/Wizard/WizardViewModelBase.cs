using System;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Unity;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// An abstract base class that all wizard page view models must inherit.
    /// </summary>
    public abstract class WizardViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Holds pages in display order; navigation by index, first and last page checks all depend
        /// on this order.
        /// </summary>
        private readonly ObservableCollection<IWizardPageViewModel> pages;

        private IWizardPageViewModel currentPage;

        /// <summary>
        /// Finishes the Wizard.
        /// </summary>
        protected abstract void OnFinishWizard();

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        protected WizardViewModelBase(IUnityContainer container)
            : base(container)
        {
            // Commands are created before the page collection exists, so nothing in command setup
            // may touch Pages.
            CreateLocalCommands();

            pages = new ObservableCollection<IWizardPageViewModel>();
        }

        /// <summary>
        /// All pages of this wizard.
        /// </summary>
        public ObservableCollection<IWizardPageViewModel> Pages
        {
            get
            {
                return pages;
            }
        }

        /// <summary>
        /// Returns the first page of this wizard.
        /// </summary>
        protected IWizardPageViewModel FirstPage
        {
            get
            {
                // With no pages both FirstPage and LastPage are null, so a null CurrentPage counts
                // as being on the first and last page.
                if (Pages.Count > 0)
                    return Pages.First();

                return null;
            }
        }

        /// <summary>
        /// Returns the last page of this wizard.
        /// </summary>
        protected IWizardPageViewModel LastPage
        {
            get
            {
                if (Pages.Count > 0)
                    return Pages.Last();

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the currently active wizard page of this wizard.
        /// </summary>
        public IWizardPageViewModel CurrentPage
        {
            get { return currentPage; }
            set
            {
                // Notifications fire only on a real change; the three derived flags are raised
                // here because they have no setter of their own.
                if (currentPage != value)
                {
                    currentPage = value;
                    OnPropertyChanged("CurrentPage");
                    OnPropertyChanged("IsOnFirstPage");
                    OnPropertyChanged("IsOnLastPage");
                    OnPropertyChanged("IsNotOnLastPage");
                }
            }
        }

        /// <summary>
        /// Returns true if we are on the last wizard page.
        /// </summary>
        public bool IsOnLastPage
        {
            // Compares with the last page in the collection regardless of whether it is enabled,
            // so a disabled trailing page keeps this false.
            get{ return CurrentPage == LastPage; }
        }

        /// <summary>
        /// Returns true if we are on the first wizard page.
        /// </summary>
        public bool IsOnFirstPage
        {
            get { return CurrentPage == FirstPage; }
        }

        /// <summary>
        /// Returns true if we are not on the last wizard page.
        /// </summary>
        public bool IsNotOnLastPage
        {
            get { return CurrentPage != LastPage; }
        }

        /// <summary>
        /// Returns true if all wizard pages are valid.
        /// </summary>
        public bool AreAllPagesValid
        {
            // True for an empty wizard, because All returns true on an empty sequence.
            get { return Pages.All(p => p.IsPageValid); }
        }

        /// <summary>
        /// Returns true if at least one wizard page is invalid.
        /// </summary>
        public bool IsAtLeastOnePageInvalid
        {
            get { return Pages.Any(p => !p.IsPageValid); }
        }

        /// <summary>
        /// Find the next page that is enabled.
        /// </summary>
        /// <param name="startingPage">The current page.</param>
        /// <returns>The next enabled page.</returns>
        protected IWizardPageViewModel FindNextEnabledPage(IWizardPageViewModel startingPage)
        {
            // A null start gives index -1, so the search begins at the first page; this is how the
            // first enabled page is found. A page not in Pages also yields -1 and restarts from
            // the beginning.
            int currentIndex = startingPage == null ? -1 : Pages.IndexOf(startingPage);

            // Example: with pages A, B, C and B disabled, starting at A skips to C; returns null
            // when no later page is enabled.
            IWizardPageViewModel nextEnabledPage = Pages.Skip(currentIndex + 1).FirstOrDefault(vm => vm.IsPageEnabled);
            return nextEnabledPage;
        }

        private IWizardPageViewModel FindMostPreviousEnabledPage(IWizardPageViewModel startingPage)
        {
            // Returns null for the first page, for a null page and for a page not in the
            // collection, since IndexOf gives 0 or -1 then.
            int currentIndex = Pages.IndexOf(startingPage);
            if (currentIndex <= 0)
            {
                return null;
            }

            // Walks backwards so the nearest enabled earlier page wins, skipping disabled ones.
            for (int pageIndex = currentIndex - 1; pageIndex >= 0; pageIndex--)
			{
                if (Pages[pageIndex].IsPageEnabled)
                {
                    return Pages[pageIndex];
                }
            }

            return null;
        }

        /// <summary>
        /// Moves the wizard.
        /// </summary>
        /// <param name="oldPage">The old page.</param>
        /// <param name="newPage">The new page.</param>
        protected void MoveToPage(IWizardPageViewModel oldPage, IWizardPageViewModel newPage)
        {
            // Moving to the same page is a no-op, so the page is not deactivated and reactivated.
            if (oldPage == newPage)
            {
                return;
            }

            // The old page is marked inactive before it is deactivated, and both happen before the
            // new page is touched.
            if (oldPage != null)
            {
                oldPage.IsPageActive = false;
                if (oldPage.CanDeactivate)
                {
                    oldPage.Deactivate();
                }
            }

            // newPage must not be null here; callers check for a target before moving.
            newPage.IsPageActive = true;

            // Pages are only activated while the wizard itself is active; a wizard that is only
            // prepared activates the current page later in its own activation.
            if (State == ViewModelState.Active)
            {
                newPage.Activate();
            }

            // CurrentPage is set after activation, so handlers of its change notification see the
            // new page already active.
            CurrentPage = newPage;
            // Navigation changes which commands are allowed, so their CanExecute state is
            // refreshed after every move.
            ReevaluateCommandsCanExecute();
        }

        private void CreateLocalCommands()
        {
            MoveToNextPageCommand = new RalsatraCommand(this, OnMoveToNextPageCommand, OnMoveToNextPageCommandCanExecute);
            MoveToPreviousPageCommand = new RalsatraCommand(this, OnMoveToPreviousPageCommand, OnMoveToPreviousPageCommandCanExecute);
            MoveToPageCommand = new RalsatraParameterCommand<IWizardPageViewModel>(this, OnMoveToPageCommand, OnMoveToPageCommandCanExecute);
            FinishCommand = new RalsatraCommand(this, OnFinishCommand, OnFinishCommandCanExecute);
        }

        /// <summary>
        /// Causes an update of the CanExecute state of all defined commands in this WizardViewModelBase.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            MoveToNextPageCommand.RaiseCanExecuteChanged();
            MoveToPreviousPageCommand.RaiseCanExecuteChanged();
            MoveToPageCommand.RaiseCanExecuteChanged();
            FinishCommand.RaiseCanExecuteChanged();
        }
        #region MoveToNextPageCommand

        /// <summary>
        /// Gets the command to move to the next wizard page.
        /// </summary>
        public RalsatraCommand MoveToNextPageCommand { get; private set; }

        private void OnMoveToNextPageCommand(EmptyCommandArgument obj)
        {
            IWizardPageViewModel nextEnabledPage = FindNextEnabledPage(CurrentPage);
            MoveToPage(CurrentPage, nextEnabledPage);
        }

        private bool OnMoveToNextPageCommandCanExecute(EmptyCommandArgument obj)
        {
            // Even when not on the last page, next is disabled if every later page is disabled.
            return !IsOnLastPage && CurrentPage != null && FindNextEnabledPage(CurrentPage) != null && CanMoveToNextPage();
        }

        /// <summary>
        /// Determines whether it is allowed to move to the next page or not. This also is a condition of MoveToNextPageCommand.
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanMoveToNextPage()
        {
            return true;
        }
        #endregion

        #region MoveToPreviousPageCommand

        /// <summary>
        /// Gets the command to move to the previous wizard page.
        /// </summary>
        public RalsatraCommand MoveToPreviousPageCommand { get; private set; }

        private void OnMoveToPreviousPageCommand(EmptyCommandArgument obj)
        {
            IWizardPageViewModel mostPreviousEnabledPage = FindMostPreviousEnabledPage(CurrentPage);
            MoveToPage(CurrentPage, mostPreviousEnabledPage);
        }

        private bool OnMoveToPreviousPageCommandCanExecute(EmptyCommandArgument obj)
        {
            // Mirrors the next-page rule: back is disabled if every earlier page is disabled.
            return !IsOnFirstPage && CurrentPage != null && FindMostPreviousEnabledPage(CurrentPage) != null && CanMoveToPreviousPage();
        }

        /// <summary>
        /// Determines whether it is allowed to move to the previous page or not. This also is a condition of MoveToPreviousPageCommand.
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanMoveToPreviousPage()
        {
            return true;
        }
        #endregion

        #region MoveToPageCommand

        /// <summary>
        /// Gets the command to move to a specified wizard page.
        /// </summary>
        public RalsatraParameterCommand<IWizardPageViewModel> MoveToPageCommand { get; private set; }

        private void OnMoveToPageCommand(IWizardPageViewModel targetPage)
        {
            MoveToPage(CurrentPage, targetPage);
        }

        private bool OnMoveToPageCommandCanExecute(IWizardPageViewModel targetPage)
        {
            // Direct jumps need the target to be enabled and to allow direct navigation; the jump
            // may go forward or back.
            return targetPage != null && targetPage != CurrentPage && targetPage.IsPageEnabled && targetPage.CanNavigateDirectlyToPage && CanMoveToPage(targetPage);
        }

        /// <summary>
        /// Determines whether it is allowed to move to the specified page or not. This also is a condition of MoveToPageCommand.
        /// </summary>
        /// <param name="targetPage">The target page.</param>
        /// <returns></returns>
        protected virtual bool CanMoveToPage(IWizardPageViewModel targetPage)
        {
            return true;
        }
        #endregion

        #region FinishCommand

        /// <summary>
        /// Gets the command that fires when the user finishes the wizard.
        /// </summary>
        public RalsatraCommand FinishCommand { get; private set; }

        private void OnFinishCommand(EmptyCommandArgument obj)
        {
            OnFinishWizard();
        }

        private bool OnFinishCommandCanExecute(EmptyCommandArgument arg)
        {
            // Finishing needs only the last page and CanFinish; page validity is not checked here,
            // so overrides must add it if needed.
            return IsOnLastPage && CanFinish();
        }

        /// <summary>
        /// Determines whether it is allowed to finish the wizard or not.
        /// </summary>
        /// <returns></returns>
        protected virtual bool CanFinish()
        {
            return true;
        }
        #endregion
    }
}
