/*
 * Tests the wizard view model. Fixed pages are registered in OnRegisterFixedPageViewModels, and
 * flexible pages are added and removed later. Next and Previous skip disabled pages, Finish is
 * available only on the last page, and direct navigation needs an enabled page that allows it and
 * is not the current page. Page validity is summed up by the wizard. CreateActiveWizard builds the
 * wizard directly with new, then prepares it without a region manager and activates it, so the
 * first enabled page is current.
 */
using System;
using System.Linq;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Lets a test switch CanNavigateDirectlyToPage per page; the step label reuses
        /// DisplayName.
        /// </summary>
        public class Page : FixedPageViewModelBase
        {
            public Page(IUnityContainer container) : base(container) { }

            public bool DirectNavigation { get; set; } = true;

            public override bool CanNavigateDirectlyToPage { get { return DirectNavigation; } }

            public override string StepLabel { get { return DisplayName; } }
        }

        /// <summary>
        /// Flexible page that always allows direct navigation.
        /// </summary>
        public class ExtraPage : FlexiblePageViewModelBase
        {
            public ExtraPage(IUnityContainer container) : base(container) { }

            public override bool CanNavigateDirectlyToPage { get { return true; } }

            public override string StepLabel { get { return DisplayName; } }
        }

        public class Wizard : FlexibleWizardViewModelBase
        {
            private readonly Page[] fixedPages;

            public Wizard(IUnityContainer container, Page[] fixedPages) : base(container)
            {
                this.fixedPages = fixedPages;
            }

            public bool Finished { get; private set; }

            /// <summary>
            /// Adds the fixed pages in array order, each labelled by its DisplayName.
            /// </summary>
            protected override void OnRegisterFixedPageViewModels()
            {
                foreach (var page in fixedPages)
                {
                    AddFixedPageViewModel(page, page.DisplayName);
                }
            }

            protected override void OnFinishWizard() { Finished = true; }

            /// <summary>
            /// Every flexible page is added with the label "extra".
            /// </summary>
            public void Add(IFlexiblePageViewModel page) { AddFlexiblePageViewModel(page, "extra"); }

            public void Remove(IFlexiblePageViewModel page) { RemoveFlexiblePageViewModel(page); }
        }

        /// <summary>
        /// Copying the out parameter to a local is needed because C# does not let a lambda capture
        /// an out parameter. GetAssociatedViewType hands Prepare the ViewMock type directly.
        /// </summary>
        private static Wizard CreateActiveWizard(out IUnityContainer container, params string[] pageNames)
        {
            container = TestEnvironment.CreateContainer();
            container.InjectMockViewType<Wizard>();
            container.InjectMockViewType<Page>();
            container.InjectMockViewType<ExtraPage>();
            var c = container;
            var pages = pageNames.Select(name => { var p = c.Resolve<Page>(); p.DisplayName = name; return p; }).ToArray();
            var wizard = new Wizard(container, pages) { GetAssociatedViewType = () => typeof(TestSupport.Mocks.ViewMock) };
            wizard.Prepare(null);
            wizard.Activate();
            return wizard;
        }

        [Fact]
        public void NextAndPreviousWalkTheEnabledPagesAndFinishOnlyOnTheLast()
        {
            IUnityContainer container;
            var wizard = CreateActiveWizard(out container, "one", "two", "three");
            var pages = wizard.Pages.ToList();
            // Disabling the middle page makes both Next and Previous skip it.
            pages[1].IsPageEnabled = false;

            Assert.Same(pages[0], wizard.CurrentPage);
            Assert.True(pages[0].IsActive);
            Assert.False(wizard.FinishCommand.CanExecute(EmptyCommandArgument.Empty));

            wizard.MoveToNextPageCommand.Execute(EmptyCommandArgument.Empty);
            Assert.Same(pages[2], wizard.CurrentPage);
            // The page that was left is deactivated back to Prepared, not released.
            Assert.False(pages[0].IsPageActive);
            Assert.Equal(ViewModelState.Prepared, pages[0].State);
            Assert.True(wizard.IsOnLastPage);
            Assert.False(wizard.MoveToNextPageCommand.CanExecute(EmptyCommandArgument.Empty));

            // The wizard stays usable after Finish: Previous still works and skips the disabled
            // page on the way back.
            wizard.FinishCommand.Execute(EmptyCommandArgument.Empty);
            Assert.True(wizard.Finished);

            wizard.MoveToPreviousPageCommand.Execute(EmptyCommandArgument.Empty);
            Assert.Same(pages[0], wizard.CurrentPage);
        }

        [Fact]
        public void DirectNavigationNeedsAnEnabledPageThatAllowsIt()
        {
            IUnityContainer container;
            var wizard = CreateActiveWizard(out container, "one", "two", "three");
            var pages = wizard.Pages.Cast<Page>().ToList();
            pages[1].DirectNavigation = false;
            pages[2].IsPageEnabled = false;

            // The middle page refuses direct navigation and the last page is disabled. The first
            // page, enabled and allowing it, is refused only because it is the current page.
            Assert.False(wizard.MoveToPageCommand.CanExecute(pages[1]));
            Assert.False(wizard.MoveToPageCommand.CanExecute(pages[2]));
            Assert.False(wizard.MoveToPageCommand.CanExecute(pages[0]));
            pages[2].IsPageEnabled = true;
            Assert.True(wizard.MoveToPageCommand.CanExecute(pages[2]));
        }

        [Fact]
        public void ValidityOfTheWizardFollowsItsPages()
        {
            IUnityContainer container;
            var wizard = CreateActiveWizard(out container, "one", "two");
            var changed = 0;
            wizard.PropertyChanged += (s, e) => { if (e.PropertyName == "AreAllPagesValid") changed++; };

            // One invalid page flips both summary properties and raises a single change
            // notification for AreAllPagesValid.
            wizard.Pages[1].IsPageValid = false;

            Assert.False(wizard.AreAllPagesValid);
            Assert.True(wizard.IsAtLeastOnePageInvalid);
            Assert.Equal(1, changed);
        }

        [Fact]
        public void FlexiblePagesAreAddedOnceAndTheCurrentPageCannotBeRemoved()
        {
            IUnityContainer container;
            var wizard = CreateActiveWizard(out container, "one");
            var extra = container.Resolve<ExtraPage>();

            // The wizard is already active, so an added flexible page is prepared at once and
            // placed after the fixed page, which enables Next. Adding the same page again throws
            // RalsatraException.
            wizard.Add(extra);
            Assert.Equal(ViewModelState.Prepared, extra.State);
            Assert.True(wizard.MoveToNextPageCommand.CanExecute(EmptyCommandArgument.Empty));
            Assert.Throws<RalsatraException>(() => wizard.Add(extra));

            wizard.MoveToNextPageCommand.Execute(EmptyCommandArgument.Empty);
            // The current page cannot be removed. After moving back, removal disposes the page and
            // leaves only the fixed page.
            Assert.Throws<RalsatraException>(() => wizard.Remove(extra));

            wizard.MoveToPreviousPageCommand.Execute(EmptyCommandArgument.Empty);
            wizard.Remove(extra);
            Assert.Equal(ViewModelState.Disposed, extra.State);
            Assert.Single(wizard.Pages);
        }

        [Fact]
        public void WizardWithoutAnEnabledPageCannotBePrepared()
        {
            var container = TestEnvironment.CreateContainer();
            container.InjectMockViewType<Page>();
            var page = container.Resolve<Page>();
            // With its only page disabled the wizard has no page to start on, so Prepare throws
            // InvalidOperationException.
            page.IsPageEnabled = false;
            var wizard = new Wizard(container, new[] { page }) { GetAssociatedViewType = () => typeof(TestSupport.Mocks.ViewMock) };

            Assert.Throws<InvalidOperationException>(() => wizard.Prepare(null));
        }
    }
}
