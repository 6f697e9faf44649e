/*
 * Code-behind for the system check tab view; its constructor only loads the markup, and the class
 * adds no logic beyond implementing ISystemCheckTabView and IComponentConnector.
 */
#pragma warning disable 1591

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    
    using Ralsatra.ApplicationFramework.Presentation.MVVM;    

    /// <summary>
    /// SystemCheckTabView
    /// </summary>
    public partial class SystemCheckTabView : QiaViewBase, ISystemCheckTabView, IComponentConnector {

        public SystemCheckTabView() {
            InitializeComponent();
        }
    }
}

#pragma warning restore 1591
