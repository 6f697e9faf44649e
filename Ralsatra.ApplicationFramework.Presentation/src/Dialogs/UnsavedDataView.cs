/*
 * Code-behind for a view that derives from QiaViewBase and implements IUnsavedDataView, adding
 * nothing beyond a constructor that builds its markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Logging;
using Microsoft.Practices.Composite.Presentation.Commands;
using Unity;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// Interaction logic for UnsavedDataView.xaml
    /// </summary>
    public partial class UnsavedDataView : QiaViewBase, IUnsavedDataView
    {
        #region Constructor

        public UnsavedDataView()
        {
            // Builds the element tree declared in the view's markup, so it must run here before
            // any other code reaches named elements.
            InitializeComponent();
        }

        #endregion // Constructor
    }
}
