namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    using System;

    /// <summary>
    /// A class that contains the arguments to a view model change event.
    /// </summary>
    /// <remarks>
    /// An old and a new view model are available through this class.
    /// </remarks>
    public class ViewModelChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The old view model.
        /// </summary>
        private readonly IViewModel oldViewModel;

        /// <summary>
        /// The new view model.
        /// </summary>
        private readonly IViewModel newViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldViewModel">The old view model.</param>
        /// <param name="newViewModel">The new view model.</param>
        public ViewModelChangedEventArgs(IViewModel oldViewModel, IViewModel newViewModel)
        {
            // Either view model may be null. No check is made here, so handlers must allow for a
            // missing old or new view model.
            this.oldViewModel = oldViewModel;
            this.newViewModel = newViewModel;
        }

        /// <summary>
        /// Gets the old view model.
        /// </summary>
        public IViewModel OldViewModel
        {
            get
            {
                return this.oldViewModel;
            }
        }

        /// <summary>
        /// Gets the new view model.
        /// </summary>
        public IViewModel NewViewModel
        {
            get
            {
                return this.newViewModel;
            }
        }
    }
}
