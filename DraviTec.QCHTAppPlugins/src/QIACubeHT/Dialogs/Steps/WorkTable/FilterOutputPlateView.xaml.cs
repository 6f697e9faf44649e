namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Logging;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// This class is a View class for Step Filter Plate in Start New Run
    /// </summary>
    public partial class FilterOutputPlateView : QiaViewBase, IFilterOutputPlateView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterOutputPlateView"/> class.
        /// </summary>
        public FilterOutputPlateView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loaded handler: Set focus to first focuable child
        /// </summary>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus moves only if a focusable child exists; otherwise the load leaves focus
            // unchanged.
            if (FocusUtilities.FindFocusableChild(this) != null)
            {
                FocusUtilities.FindFocusableChild(this).Focus();
            }
        }
    }
}
