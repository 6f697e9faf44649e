using System;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// A page of a wizard.
    /// </summary>
    public interface IWizardPageViewModel : IViewModel
    {
        /// <summary>Whether the input on the page is valid.</summary>
        bool IsPageValid { get; set; }

        /// <summary>Whether the page is the wizard's current page.</summary>
        bool IsPageActive { get; set; }

        /// <summary>Whether the page takes part in the navigation; disabled pages are skipped.</summary>
        bool IsPageEnabled { get; set; }

        /// <summary>Whether the wizard may jump to the page directly.</summary>
        bool CanNavigateDirectlyToPage { get; }

        /// <summary>The label of the page in the step list.</summary>
        string StepLabel { get; }

        /// <summary>Raised when a state changes that the navigation depends on.</summary>
        event EventHandler<EventArgs> NavigationRelatedStateChanged;
    }
}
