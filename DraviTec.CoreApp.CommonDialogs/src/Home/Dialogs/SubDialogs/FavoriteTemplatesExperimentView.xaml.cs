/*
 * Code-behind for a view defined in XAML that implements IFavoriteTemplatesExperimentView; its
 * only logic is a constructor that loads the markup.
 */
#region

using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

#endregion

namespace DraviTec.CoreApp.CommonDialogs.Home.Dialogs.SubDialogs
{
    /// <summary>
    ///     Interaction logic for FavoriteTemplatesExperimentView.xaml
    /// </summary>
    public partial class FavoriteTemplatesExperimentView : QiaViewBase, IFavoriteTemplatesExperimentView
    {
        #region Constructor

        /// <summary>
        ///     Constructor
        /// </summary>
        public FavoriteTemplatesExperimentView()
        {
            // Loads the elements declared in the matching XAML, so named controls are unset until
            // this call returns.
            InitializeComponent();
        }

        #endregion
    }
}
