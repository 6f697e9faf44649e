namespace DraviTec.CoreApp.Resources {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class Labels {
        
        private static System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Labels() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.CoreApp.Resources.Labels", typeof(Labels).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string AboutDialog_AdditionalInformation_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_AdditionalInformation_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_CloseButton_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_CloseButton_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_PluginDataGrid_PluginMode_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_PluginDataGrid_PluginMode_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_PluginDataGrid_PluginNameHeadline_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_PluginDataGrid_PluginNameHeadline_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_PluginDataGrid_PluginVersion_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_PluginDataGrid_PluginVersion_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_RALSATRAEditionDisplay_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_RALSATRAEditionDisplay_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_TabControl_Tab1Header_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_TabControl_Tab1Header_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_TabControl_Tab2Header_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_TabControl_Tab2Header_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialog_VersionInformation_lbl {
            get {
                return ResourceManager.GetString("AboutDialog_VersionInformation_lbl", _resourceCulture);
            }
        }
        
        public static string AboutDialogViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("AboutDialogViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string ChangePassword_FileMenu {
            get {
                return ResourceManager.GetString("ChangePassword_FileMenu", _resourceCulture);
            }
        }
        
        public static string ConfigEnvironmentViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("ConfigEnvironmentViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string Configuration_MageCube_AppName {
            get {
                return ResourceManager.GetString("Configuration_MageCube_AppName", _resourceCulture);
            }
        }
        
        public static string Configuration_BeldanoHTInstrument {
            get {
                return ResourceManager.GetString("Configuration_BeldanoHTInstrument", _resourceCulture);
            }
        }
        
        public static string Configuration_DravitecInstrument {
            get {
                return ResourceManager.GetString("Configuration_DravitecInstrument", _resourceCulture);
            }
        }
        
        public static string Confirmation_lbl {
            get {
                return ResourceManager.GetString("Confirmation_lbl", _resourceCulture);
            }
        }
        
        public static string CyclerStatusViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("CyclerStatusViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string DisplayName_ExperimentEnvironmentViewModel_lbl {
            get {
                return ResourceManager.GetString("DisplayName_ExperimentEnvironmentViewModel_lbl", _resourceCulture);
            }
        }
        
        public static string EnvironmentSelctor_ConfigLbl {
            get {
                return ResourceManager.GetString("EnvironmentSelctor_ConfigLbl", _resourceCulture);
            }
        }
        
        public static string EnvironmentSelctor_ExperimentLbl {
            get {
                return ResourceManager.GetString("EnvironmentSelctor_ExperimentLbl", _resourceCulture);
            }
        }
        
        public static string EnvironmentSelctor_HomeLbl {
            get {
                return ResourceManager.GetString("EnvironmentSelctor_HomeLbl", _resourceCulture);
            }
        }
        
        public static string EnvironmentSelctor_ServiceLbl {
            get {
                return ResourceManager.GetString("EnvironmentSelctor_ServiceLbl", _resourceCulture);
            }
        }
        
        public static string EnvironmentSelectorViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("EnvironmentSelectorViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string ExperimentOpenDialog_Headline_lbl {
            get {
                return ResourceManager.GetString("ExperimentOpenDialog_Headline_lbl", _resourceCulture);
            }
        }
        
        public static string ExperimentsEnvironmentViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("ExperimentsEnvironmentViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string ExperimentTemplateOpenDialog_Headline_lbl {
            get {
                return ResourceManager.GetString("ExperimentTemplateOpenDialog_Headline_lbl", _resourceCulture);
            }
        }
        
        public static string HomeEnvironmentViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("HomeEnvironmentViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string Information_lbl {
            get {
                return ResourceManager.GetString("Information_lbl", _resourceCulture);
            }
        }
        
        public static string InstrumentEnvironment_DisplayName_lbl {
            get {
                return ResourceManager.GetString("InstrumentEnvironment_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string Login_FileMenu {
            get {
                return ResourceManager.GetString("Login_FileMenu", _resourceCulture);
            }
        }
        
        public static string Logout_FileMenu {
            get {
                return ResourceManager.GetString("Logout_FileMenu", _resourceCulture);
            }
        }
        
        public static string MainRegionViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("MainRegionViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_Create_NewExperiment_lbl {
            get {
                return ResourceManager.GetString("Menu_Create_NewExperiment_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_Create_NewExperiment_Template_lbl {
            get {
                return ResourceManager.GetString("Menu_Create_NewExperiment_Template_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_Edit_lbl {
            get {
                return ResourceManager.GetString("Menu_Edit_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_Edit_Redo_lbl {
            get {
                return ResourceManager.GetString("Menu_Edit_Redo_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_Edit_Undo_lbl {
            get {
                return ResourceManager.GetString("Menu_Edit_Undo_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_Exit_lbl {
            get {
                return ResourceManager.GetString("Menu_Exit_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_File {
            get {
                return ResourceManager.GetString("Menu_File", _resourceCulture);
            }
        }
        
        public static string Menu_File_LoadFile {
            get {
                return ResourceManager.GetString("Menu_File_LoadFile", _resourceCulture);
            }
        }
        
        public static string Menu_File_Login {
            get {
                return ResourceManager.GetString("Menu_File_Login", _resourceCulture);
            }
        }
        
        public static string Menu_Help {
            get {
                return ResourceManager.GetString("Menu_Help", _resourceCulture);
            }
        }
        
        public static string Menu_Help_About {
            get {
                return ResourceManager.GetString("Menu_Help_About", _resourceCulture);
            }
        }
        
        public static string Menu_Help_About1 {
            get {
                return ResourceManager.GetString("Menu_Help_About1", _resourceCulture);
            }
        }
        
        public static string Menu_Help_DebugConsole {
            get {
                return ResourceManager.GetString("Menu_Help_DebugConsole", _resourceCulture);
            }
        }
        
        public static string Menu_Help1 {
            get {
                return ResourceManager.GetString("Menu_Help1", _resourceCulture);
            }
        }
        
        public static string Menu_HelpFile_lbl {
            get {
                return ResourceManager.GetString("Menu_HelpFile_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_HelpFile_lbl1 {
            get {
                return ResourceManager.GetString("Menu_HelpFile_lbl1", _resourceCulture);
            }
        }
        
        public static string Menu_OpenExperiment_lbl {
            get {
                return ResourceManager.GetString("Menu_OpenExperiment_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_SaveAs_Experiment_lbl {
            get {
                return ResourceManager.GetString("Menu_SaveAs_Experiment_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_SaveExperiment_lbl {
            get {
                return ResourceManager.GetString("Menu_SaveExperiment_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_View_GoHomeScreen_lbl {
            get {
                return ResourceManager.GetString("Menu_View_GoHomeScreen_lbl", _resourceCulture);
            }
        }
        
        public static string Menu_View_lbl {
            get {
                return ResourceManager.GetString("Menu_View_lbl", _resourceCulture);
            }
        }
        
        public static string MenuBarViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("MenuBarViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironment_Advanced_Tab {
            get {
                return ResourceManager.GetString("ServiceEnvironment_Advanced_Tab", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironment_AuditTrail_tab {
            get {
                return ResourceManager.GetString("ServiceEnvironment_AuditTrail_tab", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironment_CleaningProcedure_Tab {
            get {
                return ResourceManager.GetString("ServiceEnvironment_CleaningProcedure_Tab", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironment_Maintenance_Tab {
            get {
                return ResourceManager.GetString("ServiceEnvironment_Maintenance_Tab", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironment_SupportPackage_Tab {
            get {
                return ResourceManager.GetString("ServiceEnvironment_SupportPackage_Tab", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironment_SystemCheck_Tab {
            get {
                return ResourceManager.GetString("ServiceEnvironment_SystemCheck_Tab", _resourceCulture);
            }
        }
        
        public static string ServiceEnvironmentViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("ServiceEnvironmentViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public static string ServiceLogin_FileMenu {
            get {
                return ResourceManager.GetString("ServiceLogin_FileMenu", _resourceCulture);
            }
        }
        
        public static string StatusBar_InformationString {
            get {
                return ResourceManager.GetString("StatusBar_InformationString", _resourceCulture);
            }
        }
        
        public static string StatusBar_InformationStringForServiceUser {
            get {
                return ResourceManager.GetString("StatusBar_InformationStringForServiceUser", _resourceCulture);
            }
        }
        
        public static string StatusBar_LoginMode_lbl {
            get {
                return ResourceManager.GetString("StatusBar_LoginMode_lbl", _resourceCulture);
            }
        }
        
        public static string StatusBar_LogoutButtonTooltip_lbl {
            get {
                return ResourceManager.GetString("StatusBar_LogoutButtonTooltip_lbl", _resourceCulture);
            }
        }
        
        public static string StatusBarViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("StatusBarViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        public class ResourceNames {
            
            public const string AboutDialog_AdditionalInformation_lbl = "AboutDialog_AdditionalInformation_lbl";
            
            public const string AboutDialog_CloseButton_lbl = "AboutDialog_CloseButton_lbl";
            
            public const string AboutDialog_PluginDataGrid_PluginMode_lbl = "AboutDialog_PluginDataGrid_PluginMode_lbl";
            
            public const string AboutDialog_PluginDataGrid_PluginNameHeadline_lbl = "AboutDialog_PluginDataGrid_PluginNameHeadline_lbl";
            
            public const string AboutDialog_PluginDataGrid_PluginVersion_lbl = "AboutDialog_PluginDataGrid_PluginVersion_lbl";
            
            public const string AboutDialog_RALSATRAEditionDisplay_lbl = "AboutDialog_RALSATRAEditionDisplay_lbl";
            
            public const string AboutDialog_TabControl_Tab1Header_lbl = "AboutDialog_TabControl_Tab1Header_lbl";
            
            public const string AboutDialog_TabControl_Tab2Header_lbl = "AboutDialog_TabControl_Tab2Header_lbl";
            
            public const string AboutDialog_VersionInformation_lbl = "AboutDialog_VersionInformation_lbl";
            
            public const string AboutDialogViewModel_DisplayName_lbl = "AboutDialogViewModel_DisplayName_lbl";
            
            public const string ChangePassword_FileMenu = "ChangePassword_FileMenu";
            
            public const string ConfigEnvironmentViewModel_DisplayName_lbl = "ConfigEnvironmentViewModel_DisplayName_lbl";
            
            public const string Configuration_MageCube_AppName = "Configuration_MageCube_AppName";
            
            public const string Configuration_BeldanoHTInstrument = "Configuration_BeldanoHTInstrument";
            
            public const string Configuration_DravitecInstrument = "Configuration_DravitecInstrument";
            
            public const string Confirmation_lbl = "Confirmation_lbl";
            
            public const string CyclerStatusViewModel_DisplayName_lbl = "CyclerStatusViewModel_DisplayName_lbl";
            
            public const string DisplayName_ExperimentEnvironmentViewModel_lbl = "DisplayName_ExperimentEnvironmentViewModel_lbl";
            
            public const string EnvironmentSelctor_ConfigLbl = "EnvironmentSelctor_ConfigLbl";
            
            public const string EnvironmentSelctor_ExperimentLbl = "EnvironmentSelctor_ExperimentLbl";
            
            public const string EnvironmentSelctor_HomeLbl = "EnvironmentSelctor_HomeLbl";
            
            public const string EnvironmentSelctor_ServiceLbl = "EnvironmentSelctor_ServiceLbl";
            
            public const string EnvironmentSelectorViewModel_DisplayName_lbl = "EnvironmentSelectorViewModel_DisplayName_lbl";
            
            public const string ExperimentOpenDialog_Headline_lbl = "ExperimentOpenDialog_Headline_lbl";
            
            public const string ExperimentsEnvironmentViewModel_DisplayName_lbl = "ExperimentsEnvironmentViewModel_DisplayName_lbl";
            
            public const string ExperimentTemplateOpenDialog_Headline_lbl = "ExperimentTemplateOpenDialog_Headline_lbl";
            
            public const string HomeEnvironmentViewModel_DisplayName_lbl = "HomeEnvironmentViewModel_DisplayName_lbl";
            
            public const string Information_lbl = "Information_lbl";
            
            public const string InstrumentEnvironment_DisplayName_lbl = "InstrumentEnvironment_DisplayName_lbl";
            
            public const string Login_FileMenu = "Login_FileMenu";
            
            public const string Logout_FileMenu = "Logout_FileMenu";
            
            public const string MainRegionViewModel_DisplayName_lbl = "MainRegionViewModel_DisplayName_lbl";
            
            public const string Menu_Create_NewExperiment_lbl = "Menu_Create_NewExperiment_lbl";
            
            public const string Menu_Create_NewExperiment_Template_lbl = "Menu_Create_NewExperiment_Template_lbl";
            
            public const string Menu_Edit_lbl = "Menu_Edit_lbl";
            
            public const string Menu_Edit_Redo_lbl = "Menu_Edit_Redo_lbl";
            
            public const string Menu_Edit_Undo_lbl = "Menu_Edit_Undo_lbl";
            
            public const string Menu_Exit_lbl = "Menu_Exit_lbl";
            
            public const string Menu_File = "Menu_File";
            
            public const string Menu_File_LoadFile = "Menu_File_LoadFile";
            
            public const string Menu_File_Login = "Menu_File_Login";
            
            public const string Menu_Help = "Menu_Help";
            
            public const string Menu_Help_About = "Menu_Help_About";
            
            public const string Menu_Help_About1 = "Menu_Help_About1";
            
            public const string Menu_Help_DebugConsole = "Menu_Help_DebugConsole";
            
            public const string Menu_Help1 = "Menu_Help1";
            
            public const string Menu_HelpFile_lbl = "Menu_HelpFile_lbl";
            
            public const string Menu_HelpFile_lbl1 = "Menu_HelpFile_lbl1";
            
            public const string Menu_OpenExperiment_lbl = "Menu_OpenExperiment_lbl";
            
            public const string Menu_SaveAs_Experiment_lbl = "Menu_SaveAs_Experiment_lbl";
            
            public const string Menu_SaveExperiment_lbl = "Menu_SaveExperiment_lbl";
            
            public const string Menu_View_GoHomeScreen_lbl = "Menu_View_GoHomeScreen_lbl";
            
            public const string Menu_View_lbl = "Menu_View_lbl";
            
            public const string MenuBarViewModel_DisplayName_lbl = "MenuBarViewModel_DisplayName_lbl";
            
            public const string ServiceEnvironment_Advanced_Tab = "ServiceEnvironment_Advanced_Tab";
            
            public const string ServiceEnvironment_AuditTrail_tab = "ServiceEnvironment_AuditTrail_tab";
            
            public const string ServiceEnvironment_CleaningProcedure_Tab = "ServiceEnvironment_CleaningProcedure_Tab";
            
            public const string ServiceEnvironment_Maintenance_Tab = "ServiceEnvironment_Maintenance_Tab";
            
            public const string ServiceEnvironment_SupportPackage_Tab = "ServiceEnvironment_SupportPackage_Tab";
            
            public const string ServiceEnvironment_SystemCheck_Tab = "ServiceEnvironment_SystemCheck_Tab";
            
            public const string ServiceEnvironmentViewModel_DisplayName_lbl = "ServiceEnvironmentViewModel_DisplayName_lbl";
            
            public const string ServiceLogin_FileMenu = "ServiceLogin_FileMenu";
            
            public const string StatusBar_InformationString = "StatusBar_InformationString";
            
            public const string StatusBar_InformationStringForServiceUser = "StatusBar_InformationStringForServiceUser";
            
            public const string StatusBar_LoginMode_lbl = "StatusBar_LoginMode_lbl";
            
            public const string StatusBar_LogoutButtonTooltip_lbl = "StatusBar_LogoutButtonTooltip_lbl";
            
            public const string StatusBarViewModel_DisplayName_lbl = "StatusBarViewModel_DisplayName_lbl";
        }
        
        public class MessageKeys {
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_AdditionalInformation_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_AdditionalInformation_lbl", 2000000);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_CloseButton_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_CloseButton_lbl", 2000001);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_PluginDataGrid_PluginMode_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_PluginDataGrid_PluginMode_lbl", 2000002);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_PluginDataGrid_PluginNameHeadline_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_PluginDataGrid_PluginNameHeadline_lbl", 2000003);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_PluginDataGrid_PluginVersion_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_PluginDataGrid_PluginVersion_lbl", 2000004);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_RALSATRAEditionDisplay_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_RALSATRAEditionDisplay_lbl", 2000005);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_TabControl_Tab1Header_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_TabControl_Tab1Header_lbl", 2000006);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_TabControl_Tab2Header_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_TabControl_Tab2Header_lbl", 2000007);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialog_VersionInformation_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialog_VersionInformation_lbl", 2000008);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _AboutDialogViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "AboutDialogViewModel_DisplayName_lbl", 2000048);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ChangePassword_FileMenu = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ChangePassword_FileMenu", 2000057);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ConfigEnvironmentViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ConfigEnvironmentViewModel_DisplayName_lbl", 2000043);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Configuration_MageCube_AppName = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Configuration_MageCube_AppName", 2000069);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Configuration_BeldanoHTInstrument = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Configuration_BeldanoHTInstrument", 2000067);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Configuration_DravitecInstrument = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Configuration_DravitecInstrument", 2000068);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Confirmation_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Confirmation_lbl", 2000051);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _CyclerStatusViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "CyclerStatusViewModel_DisplayName_lbl", 2000045);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _DisplayName_ExperimentEnvironmentViewModel_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "DisplayName_ExperimentEnvironmentViewModel_lbl", 2000036);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnvironmentSelctor_ConfigLbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "EnvironmentSelctor_ConfigLbl", 2000009);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnvironmentSelctor_ExperimentLbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "EnvironmentSelctor_ExperimentLbl", 2000010);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnvironmentSelctor_HomeLbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "EnvironmentSelctor_HomeLbl", 2000011);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnvironmentSelctor_ServiceLbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "EnvironmentSelctor_ServiceLbl", 2000012);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnvironmentSelectorViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "EnvironmentSelectorViewModel_DisplayName_lbl", 2000046);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentOpenDialog_Headline_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ExperimentOpenDialog_Headline_lbl", 2000037);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentsEnvironmentViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ExperimentsEnvironmentViewModel_DisplayName_lbl", 2000041);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentTemplateOpenDialog_Headline_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ExperimentTemplateOpenDialog_Headline_lbl", 2000039);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _HomeEnvironmentViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "HomeEnvironmentViewModel_DisplayName_lbl", 2000042);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Information_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Information_lbl", 2000038);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _InstrumentEnvironment_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "InstrumentEnvironment_DisplayName_lbl", 2000050);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Login_FileMenu = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Login_FileMenu", 2000054);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Logout_FileMenu = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Logout_FileMenu", 2000055);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _MainRegionViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "MainRegionViewModel_DisplayName_lbl", 2000047);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Create_NewExperiment_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Create_NewExperiment_lbl", 2000018);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Create_NewExperiment_Template_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Create_NewExperiment_Template_lbl", 2000019);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Edit_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Edit_lbl", 2000013);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Edit_Redo_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Edit_Redo_lbl", 2000014);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Edit_Undo_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Edit_Undo_lbl", 2000015);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Exit_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Exit_lbl", 2000023);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_File = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_File", 2000016);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_File_LoadFile = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_File_LoadFile", 2000017);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_File_Login = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_File_Login", 2000053);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Help = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Help", 2000024);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Help_About = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Help_About", 2000028);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Help_About1 = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Help_About1", 2000029);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Help_DebugConsole = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Help_DebugConsole", 2000030);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_Help1 = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_Help1", 2000025);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_HelpFile_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_HelpFile_lbl", 2000026);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_HelpFile_lbl1 = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_HelpFile_lbl1", 2000027);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_OpenExperiment_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_OpenExperiment_lbl", 2000022);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_SaveAs_Experiment_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_SaveAs_Experiment_lbl", 2000021);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_SaveExperiment_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_SaveExperiment_lbl", 2000020);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_View_GoHomeScreen_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_View_GoHomeScreen_lbl", 2000032);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Menu_View_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "Menu_View_lbl", 2000031);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _MenuBarViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "MenuBarViewModel_DisplayName_lbl", 2000040);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironment_Advanced_Tab = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironment_Advanced_Tab", 2000063);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironment_AuditTrail_tab = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironment_AuditTrail_tab", 2000064);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironment_CleaningProcedure_Tab = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironment_CleaningProcedure_Tab", 2000059);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironment_Maintenance_Tab = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironment_Maintenance_Tab", 2000060);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironment_SupportPackage_Tab = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironment_SupportPackage_Tab", 2000062);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironment_SystemCheck_Tab = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironment_SystemCheck_Tab", 2000061);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceEnvironmentViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceEnvironmentViewModel_DisplayName_lbl", 2000044);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceLogin_FileMenu = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "ServiceLogin_FileMenu", 2000056);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StatusBar_InformationString = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "StatusBar_InformationString", 2000033);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StatusBar_InformationStringForServiceUser = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "StatusBar_InformationStringForServiceUser", 2000058);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StatusBar_LoginMode_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "StatusBar_LoginMode_lbl", 2000034);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StatusBar_LogoutButtonTooltip_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "StatusBar_LogoutButtonTooltip_lbl", 2000035);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StatusBarViewModel_DisplayName_lbl = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Labels.ResourceManager, "StatusBarViewModel_DisplayName_lbl", 2000049);
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public MessageKeys() {
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_AdditionalInformation_lbl {
                get {
                    return _AboutDialog_AdditionalInformation_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_CloseButton_lbl {
                get {
                    return _AboutDialog_CloseButton_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_PluginDataGrid_PluginMode_lbl {
                get {
                    return _AboutDialog_PluginDataGrid_PluginMode_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_PluginDataGrid_PluginNameHeadline_lbl {
                get {
                    return _AboutDialog_PluginDataGrid_PluginNameHeadline_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_PluginDataGrid_PluginVersion_lbl {
                get {
                    return _AboutDialog_PluginDataGrid_PluginVersion_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_RALSATRAEditionDisplay_lbl {
                get {
                    return _AboutDialog_RALSATRAEditionDisplay_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_TabControl_Tab1Header_lbl {
                get {
                    return _AboutDialog_TabControl_Tab1Header_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_TabControl_Tab2Header_lbl {
                get {
                    return _AboutDialog_TabControl_Tab2Header_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialog_VersionInformation_lbl {
                get {
                    return _AboutDialog_VersionInformation_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AboutDialogViewModel_DisplayName_lbl {
                get {
                    return _AboutDialogViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ChangePassword_FileMenu {
                get {
                    return _ChangePassword_FileMenu;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ConfigEnvironmentViewModel_DisplayName_lbl {
                get {
                    return _ConfigEnvironmentViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Configuration_MageCube_AppName {
                get {
                    return _Configuration_MageCube_AppName;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Configuration_BeldanoHTInstrument {
                get {
                    return _Configuration_BeldanoHTInstrument;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Configuration_DravitecInstrument {
                get {
                    return _Configuration_DravitecInstrument;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Confirmation_lbl {
                get {
                    return _Confirmation_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CyclerStatusViewModel_DisplayName_lbl {
                get {
                    return _CyclerStatusViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DisplayName_ExperimentEnvironmentViewModel_lbl {
                get {
                    return _DisplayName_ExperimentEnvironmentViewModel_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey EnvironmentSelctor_ConfigLbl {
                get {
                    return _EnvironmentSelctor_ConfigLbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey EnvironmentSelctor_ExperimentLbl {
                get {
                    return _EnvironmentSelctor_ExperimentLbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey EnvironmentSelctor_HomeLbl {
                get {
                    return _EnvironmentSelctor_HomeLbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey EnvironmentSelctor_ServiceLbl {
                get {
                    return _EnvironmentSelctor_ServiceLbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey EnvironmentSelectorViewModel_DisplayName_lbl {
                get {
                    return _EnvironmentSelectorViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentOpenDialog_Headline_lbl {
                get {
                    return _ExperimentOpenDialog_Headline_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentsEnvironmentViewModel_DisplayName_lbl {
                get {
                    return _ExperimentsEnvironmentViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentTemplateOpenDialog_Headline_lbl {
                get {
                    return _ExperimentTemplateOpenDialog_Headline_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeEnvironmentViewModel_DisplayName_lbl {
                get {
                    return _HomeEnvironmentViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Information_lbl {
                get {
                    return _Information_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey InstrumentEnvironment_DisplayName_lbl {
                get {
                    return _InstrumentEnvironment_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Login_FileMenu {
                get {
                    return _Login_FileMenu;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Logout_FileMenu {
                get {
                    return _Logout_FileMenu;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey MainRegionViewModel_DisplayName_lbl {
                get {
                    return _MainRegionViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Create_NewExperiment_lbl {
                get {
                    return _Menu_Create_NewExperiment_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Create_NewExperiment_Template_lbl {
                get {
                    return _Menu_Create_NewExperiment_Template_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Edit_lbl {
                get {
                    return _Menu_Edit_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Edit_Redo_lbl {
                get {
                    return _Menu_Edit_Redo_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Edit_Undo_lbl {
                get {
                    return _Menu_Edit_Undo_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Exit_lbl {
                get {
                    return _Menu_Exit_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_File {
                get {
                    return _Menu_File;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_File_LoadFile {
                get {
                    return _Menu_File_LoadFile;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_File_Login {
                get {
                    return _Menu_File_Login;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Help {
                get {
                    return _Menu_Help;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Help_About {
                get {
                    return _Menu_Help_About;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Help_About1 {
                get {
                    return _Menu_Help_About1;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Help_DebugConsole {
                get {
                    return _Menu_Help_DebugConsole;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_Help1 {
                get {
                    return _Menu_Help1;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_HelpFile_lbl {
                get {
                    return _Menu_HelpFile_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_HelpFile_lbl1 {
                get {
                    return _Menu_HelpFile_lbl1;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_OpenExperiment_lbl {
                get {
                    return _Menu_OpenExperiment_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_SaveAs_Experiment_lbl {
                get {
                    return _Menu_SaveAs_Experiment_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_SaveExperiment_lbl {
                get {
                    return _Menu_SaveExperiment_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_View_GoHomeScreen_lbl {
                get {
                    return _Menu_View_GoHomeScreen_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Menu_View_lbl {
                get {
                    return _Menu_View_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey MenuBarViewModel_DisplayName_lbl {
                get {
                    return _MenuBarViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironment_Advanced_Tab {
                get {
                    return _ServiceEnvironment_Advanced_Tab;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironment_AuditTrail_tab {
                get {
                    return _ServiceEnvironment_AuditTrail_tab;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironment_CleaningProcedure_Tab {
                get {
                    return _ServiceEnvironment_CleaningProcedure_Tab;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironment_Maintenance_Tab {
                get {
                    return _ServiceEnvironment_Maintenance_Tab;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironment_SupportPackage_Tab {
                get {
                    return _ServiceEnvironment_SupportPackage_Tab;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironment_SystemCheck_Tab {
                get {
                    return _ServiceEnvironment_SystemCheck_Tab;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceEnvironmentViewModel_DisplayName_lbl {
                get {
                    return _ServiceEnvironmentViewModel_DisplayName_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceLogin_FileMenu {
                get {
                    return _ServiceLogin_FileMenu;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StatusBar_InformationString {
                get {
                    return _StatusBar_InformationString;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StatusBar_InformationStringForServiceUser {
                get {
                    return _StatusBar_InformationStringForServiceUser;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StatusBar_LoginMode_lbl {
                get {
                    return _StatusBar_LoginMode_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StatusBar_LogoutButtonTooltip_lbl {
                get {
                    return _StatusBar_LogoutButtonTooltip_lbl;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StatusBarViewModel_DisplayName_lbl {
                get {
                    return _StatusBarViewModel_DisplayName_lbl;
                }
            }
        }
    }
}
