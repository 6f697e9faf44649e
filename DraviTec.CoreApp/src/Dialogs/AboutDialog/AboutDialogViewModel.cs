/*
 * Supplies the about dialog's data as a modal dialog view model. A UICulture app setting, read
 * once when the type is first used, chooses between two logo URIs and two application-name labels.
 * The version comes from the executing assembly. Show opens the dialog modally, and the close
 * command closes it for any result.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Windows;
using DraviTec.CoreApp.Resources;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs.AboutDialog
{
    public class AboutDialogViewModel : ModalDialogViewModelBase, IAboutDialogViewModel
    {
        public AboutDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            DisplayName = Labels.AboutDialogViewModel_DisplayName_lbl;
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        /// <summary>
        /// Returning true keeps the close command enabled for every MessageBoxResult, so
        /// OnCloseCommandExecute closes whichever button is pressed.
        /// </summary>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        private static readonly Uri applicationRalsatraLogoIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Configuration;component/Resources/Icons/ralsatra_logo.png");
        private static readonly Uri applicationChineseLogoIconUri = new Uri("pack://application:,,,/DraviTec.CoreApp.Configuration;component/Resources/Icons/DalviTo-logo.png");
        /// <summary>
        /// This is read once per process, so a changed setting only takes effect after a restart; a
        /// missing key gives null, which selects the non-zh-CN branches.
        /// </summary>
        private static string uiCulture = ConfigurationManager.AppSettings["UICulture"];

        public static Uri ApplicationLogoIcon
        {
            get
            {
                if(uiCulture == "zh-CN")
                    return applicationChineseLogoIconUri;
                else
                    return applicationRalsatraLogoIconUri;
            }
        }
        public static string AboutDialogApplicationName
        {
            get
            {
                if (uiCulture == "zh-CN")
                    return DraviTec.CoreApp.Configuration.Resources.Labels.MageCube_AppName;
                else
                    return DraviTec.CoreApp.Configuration.Resources.Labels.ApplicationName_lbl;
            }
        }
        public string DisplayedVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
            }
        }
        public string AdditionalInformation
        {
            get
            {
                return StringFormatter.Format(CultureInfo.InstalledUICulture, Labels.AboutDialog_AdditionalInformation_lbl, new object[] { "Copyright © 2015 RALSATRA GmbH, Hilden, Germany" });
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        public void Show()
        {
            ShowModal();
        }
    }
}
