using System.Text.RegularExpressions;
using Unity;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTCorePlugins.Settings.Resources;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.GalteLin.Model;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.GlobalSetting
{
    /// <summary>
    /// Constructor of the global settings page: the first commit's pieces have none.
    /// </summary>
    public partial class GlobalSettingViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalSettingViewModel"/> class.
        /// </summary>
        /// <param name="container">the unity container for DI</param>
        public GlobalSettingViewModel(IUnityContainer container)
            : base(container)
        {
            this.container = container;

            // A sender address is one '@' between a local part and a dotted domain, no blanks.
            this.regEmail = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

            // The combo boxes offer every value of each enumeration, translated.
            this.barcodeTypes = new RalsatraObservableList<ValueTranslation<BarcodeType>>(new EnumTranslator<BarcodeType>().TranslationList);
            this.passwordPolicyTypes = new RalsatraObservableList<ValueTranslation<PasswordPolicyType>>(new EnumTranslator<PasswordPolicyType>().TranslationList);
            this.encryptionFormats = new RalsatraObservableList<ValueTranslation<EncryptionFormat>>(new EnumTranslator<EncryptionFormat>().TranslationList);

            this.CreateLocalCommands();
            this.DisplayName = Labels.Configuration_Settings_GlobalSettings_Step_lbl;
        }
    }
}
