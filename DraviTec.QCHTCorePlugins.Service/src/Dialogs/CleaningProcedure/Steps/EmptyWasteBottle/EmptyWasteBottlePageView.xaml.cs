using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using System.Windows;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.EmptyWasteBottle
{
    /// <summary>
    /// Class for handling Empty Waste Bottle wizard step view.
    /// </summary>
    public partial class EmptyWasteBottlePageView : QiaViewBase, IEmptyWasteBottlePageView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyWasteBottlePageView"/> class.
        /// </summary>
        public EmptyWasteBottlePageView()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set on Loaded because the child controls are only in the visual tree once
            // the view has loaded.
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion Methods
    }
}
