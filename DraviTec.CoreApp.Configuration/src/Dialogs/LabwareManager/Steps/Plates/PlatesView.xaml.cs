using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Plates
{
    /// <summary>
    /// Represents the plates view of the labware manager.
    /// </summary>
    public partial class PlatesView : QiaViewBase, IPlatesView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatesView"/> class.
        /// </summary>
        public PlatesView()
        {
            // Loads the markup from PlatesView.xaml, which declares only an empty grid named
            // PlatesView_LayoutRoot.
            InitializeComponent();
        }
    }
}
