using System;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// A view that is wired to one view model at a time.
    /// </summary>
    public interface IView
    {
        /// <summary>The view model shown by this view.</summary>
        IViewModel ViewModel { get; set; }

        /// <summary>Raised before the view model of the view changes.</summary>
        event EventHandler<ViewModelChangedEventArgs> PreviewViewModelChanged;
    }
}
