using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes
{
    /// <summary>
    /// Interaction logic for TubesView.xaml
    /// </summary>
    public partial class TubesView : QiaViewBase, ITubesView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TubesView class.
        /// </summary>
        public TubesView()
        {
            // Loads the XAML content; named elements are not available before this call.
            InitializeComponent();
        }

        #endregion

    }
}
