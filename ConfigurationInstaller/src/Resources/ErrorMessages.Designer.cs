namespace ConfigurationInstaller.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///    Defining Compile time constants for self documenting code
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class ErrorMessages
    {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        /// <summary>
        ///   Initializes a new instance of the ErrorMessages class.
        /// </summary>
        public ErrorMessages()
        {
        }

        /// <summary>
        ///   Provides Synchronization object of this class.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("ConfigurationInstaller.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        
        public static string Adapter_Add_Error
        {
            get
            {
                return ResourceManager.GetString("Adapter_Add_Error", _resourceCulture);
            }
            
        }
        
        public static string Adapter_Update_Error
        {
            get
            {
                return ResourceManager.GetString("Adapter_Update_Error", _resourceCulture);
            }
            
        }
        
        public static string AdminPreviliges_Error
        {
            get
            {
                return ResourceManager.GetString("AdminPreviliges_Error", _resourceCulture);
            }
            
        }
        
        public static string Appln_NotInstalled_Error
        {
            get
            {
                return ResourceManager.GetString("Appln_NotInstalled_Error", _resourceCulture);
            }
            
        }
        
        public static string Appln_VersionMismatch_Error
        {
            get
            {
                return ResourceManager.GetString("Appln_VersionMismatch_Error", _resourceCulture);
            }
            
        }
        
        public static string Audit_EndMsg
        {
            get
            {
                return ResourceManager.GetString("Audit_EndMsg", _resourceCulture);
            }
            
        }
        
        public static string Audit_StartMsg
        {
            get
            {
                return ResourceManager.GetString("Audit_StartMsg", _resourceCulture);
            }
            
        }
        
        public static string BackBtn_click_Main_screen
        {
            get
            {
                return ResourceManager.GetString("BackBtn_click_Main_screen", _resourceCulture);
            }
            
        }
        
        public static string CancelBtn_click_Main_screen
        {
            get
            {
                return ResourceManager.GetString("CancelBtn_click_Main_screen", _resourceCulture);
            }
            
        }
        
        public static string CancelBtn_click_welcome_screen
        {
            get
            {
                return ResourceManager.GetString("CancelBtn_click_welcome_screen", _resourceCulture);
            }
            
        }
        
        public static string CloseBtn_click_welcome_screen
        {
            get
            {
                return ResourceManager.GetString("CloseBtn_click_welcome_screen", _resourceCulture);
            }
            
        }
        
        public static string Config_Corrupt_Error
        {
            get
            {
                return ResourceManager.GetString("Config_Corrupt_Error", _resourceCulture);
            }
            
        }
        
        public static string Config_Inst_Failed
        {
            get
            {
                return ResourceManager.GetString("Config_Inst_Failed", _resourceCulture);
            }
            
        }
        
        public static string Config_Inst_Start
        {
            get
            {
                return ResourceManager.GetString("Config_Inst_Start", _resourceCulture);
            }
            
        }
        
        public static string Config_Load_Error
        {
            get
            {
                return ResourceManager.GetString("Config_Load_Error", _resourceCulture);
            }
            
        }
        
        public static string Config_Setup_File_Error
        {
            get
            {
                return ResourceManager.GetString("Config_Setup_File_Error", _resourceCulture);
            }
            
        }
        
        public static string Config_Success_message
        {
            get
            {
                return ResourceManager.GetString("Config_Success_message", _resourceCulture);
            }
            
        }
        
        public static string ConfigInst_Error
        {
            get
            {
                return ResourceManager.GetString("ConfigInst_Error", _resourceCulture);
            }
            
        }
        
        public static string ConfigInstAlreadyStarted_msg
        {
            get
            {
                return ResourceManager.GetString("ConfigInstAlreadyStarted_msg", _resourceCulture);
            }
            
        }
        
        public static string ConfigPath_Error
        {
            get
            {
                return ResourceManager.GetString("ConfigPath_Error", _resourceCulture);
            }
            
        }
        
        public static string Core_engine_Start_Error
        {
            get
            {
                return ResourceManager.GetString("Core_engine_Start_Error", _resourceCulture);
            }
            
        }
        
        public static string Core_engine_Stop_Error
        {
            get
            {
                return ResourceManager.GetString("Core_engine_Stop_Error", _resourceCulture);
            }
            
        }
        
        public static string Default_LL_Error
        {
            get
            {
                return ResourceManager.GetString("Default_LL_Error", _resourceCulture);
            }
            
        }
        
        public static string DeletaLL_Error
        {
            get
            {
                return ResourceManager.GetString("DeletaLL_Error", _resourceCulture);
            }
            
        }
        
        public static string Generated_LL_Error
        {
            get
            {
                return ResourceManager.GetString("Generated_LL_Error", _resourceCulture);
            }
            
        }
        
        public static string Inst_App_Path_Error
        {
            get
            {
                return ResourceManager.GetString("Inst_App_Path_Error", _resourceCulture);
            }
            
        }
        
        public static string Installed
        {
            get
            {
                return ResourceManager.GetString("Installed", _resourceCulture);
            }
            
        }
        
        public static string Instrument_Error
        {
            get
            {
                return ResourceManager.GetString("Instrument_Error", _resourceCulture);
            }
            
        }
        
        public static string LabLib_1
        {
            get
            {
                return ResourceManager.GetString("LabLib_1", _resourceCulture);
            }
            
        }
        
        public static string LabLib_2
        {
            get
            {
                return ResourceManager.GetString("LabLib_2", _resourceCulture);
            }
            
        }
        
        public static string LabLib_3
        {
            get
            {
                return ResourceManager.GetString("LabLib_3", _resourceCulture);
            }
            
        }
        
        public static string LabLib_4
        {
            get
            {
                return ResourceManager.GetString("LabLib_4", _resourceCulture);
            }
            
        }
        
        public static string LL_Copied_Error
        {
            get
            {
                return ResourceManager.GetString("LL_Copied_Error", _resourceCulture);
            }
            
        }
        
        public static string LL_Copy_Error
        {
            get
            {
                return ResourceManager.GetString("LL_Copy_Error", _resourceCulture);
            }
            
        }
        
        public static string LUA_Error
        {
            get
            {
                return ResourceManager.GetString("LUA_Error", _resourceCulture);
            }
            
        }
        
        public static string Lua_Script_Error
        {
            get
            {
                return ResourceManager.GetString("Lua_Script_Error", _resourceCulture);
            }
            
        }
        
        public static string Message
        {
            get
            {
                return ResourceManager.GetString("Message", _resourceCulture);
            }
            
        }
        
        public static string NextBtn_click_Main_screen
        {
            get
            {
                return ResourceManager.GetString("NextBtn_click_Main_screen", _resourceCulture);
            }
            
        }
        
        public static string NextBtn_click_welcome_screen
        {
            get
            {
                return ResourceManager.GetString("NextBtn_click_welcome_screen", _resourceCulture);
            }
            
        }
        
        public static string Plate_Add_Error
        {
            get
            {
                return ResourceManager.GetString("Plate_Add_Error", _resourceCulture);
            }
            
        }
        
        public static string Plate_Update_Error
        {
            get
            {
                return ResourceManager.GetString("Plate_Update_Error", _resourceCulture);
            }
            
        }
        
        public static string PlateLL_Empty
        {
            get
            {
                return ResourceManager.GetString("PlateLL_Empty", _resourceCulture);
            }
            
        }
        
        public static string Plugin_Error
        {
            get
            {
                return ResourceManager.GetString("Plugin_Error", _resourceCulture);
            }
            
        }
        
        public static string Plugin_NotInstalled_Error
        {
            get
            {
                return ResourceManager.GetString("Plugin_NotInstalled_Error", _resourceCulture);
            }
            
        }
        
        public static string Plugin_VersionMismatch_Error
        {
            get
            {
                return ResourceManager.GetString("Plugin_VersionMismatch_Error", _resourceCulture);
            }
            
        }
        
        public static string QCHT_Running_Error
        {
            get
            {
                return ResourceManager.GetString("QCHT_Running_Error", _resourceCulture);
            }
            
        }
        
        public static string QG_Running_Error
        {
            get
            {
                return ResourceManager.GetString("QG_Running_Error", _resourceCulture);
            }
            
        }
        
        public static string Setup_Welcome_Message
        {
            get
            {
                return ResourceManager.GetString("Setup_Welcome_Message", _resourceCulture);
            }
            
        }
        
        public static string SQL_Script_Error
        {
            get
            {
                return ResourceManager.GetString("SQL_Script_Error", _resourceCulture);
            }
            
        }
        
        public static string Tube_Add_Error
        {
            get
            {
                return ResourceManager.GetString("Tube_Add_Error", _resourceCulture);
            }
            
        }
        
        public static string Tube_Update_Error
        {
            get
            {
                return ResourceManager.GetString("Tube_Update_Error", _resourceCulture);
            }
            
        }
        
        public static string Version
        {
            get
            {
                return ResourceManager.GetString("Version", _resourceCulture);
            }
            
        }
        
        /// <summary>
        ///   Defining Compile time constants for self documenting code for Resource Names
        /// </summary>
        public class ResourceNames
        {
            
            public const string Adapter_Add_Error = "Adapter_Add_Error";
            
            public const string Adapter_Update_Error = "Adapter_Update_Error";
            
            public const string AdminPreviliges_Error = "AdminPreviliges_Error";
            
            public const string Appln_NotInstalled_Error = "Appln_NotInstalled_Error";
            
            public const string Appln_VersionMismatch_Error = "Appln_VersionMismatch_Error";
            
            public const string Audit_EndMsg = "Audit_EndMsg";
            
            public const string Audit_StartMsg = "Audit_StartMsg";
            
            public const string BackBtn_click_Main_screen = "BackBtn_click_Main_screen";
            
            public const string CancelBtn_click_Main_screen = "CancelBtn_click_Main_screen";
            
            public const string CancelBtn_click_welcome_screen = "CancelBtn_click_welcome_screen";
            
            public const string CloseBtn_click_welcome_screen = "CloseBtn_click_welcome_screen";
            
            public const string Config_Corrupt_Error = "Config_Corrupt_Error";
            
            public const string Config_Inst_Failed = "Config_Inst_Failed";
            
            public const string Config_Inst_Start = "Config_Inst_Start";
            
            public const string Config_Load_Error = "Config_Load_Error";
            
            public const string Config_Setup_File_Error = "Config_Setup_File_Error";
            
            public const string Config_Success_message = "Config_Success_message";
            
            public const string ConfigInst_Error = "ConfigInst_Error";
            
            public const string ConfigInstAlreadyStarted_msg = "ConfigInstAlreadyStarted_msg";
            
            public const string ConfigPath_Error = "ConfigPath_Error";
            
            public const string Core_engine_Start_Error = "Core_engine_Start_Error";
            
            public const string Core_engine_Stop_Error = "Core_engine_Stop_Error";
            
            public const string Default_LL_Error = "Default_LL_Error";
            
            public const string DeletaLL_Error = "DeletaLL_Error";
            
            public const string Generated_LL_Error = "Generated_LL_Error";
            
            public const string Inst_App_Path_Error = "Inst_App_Path_Error";
            
            public const string Installed = "Installed";
            
            public const string Instrument_Error = "Instrument_Error";
            
            public const string LabLib_1 = "LabLib_1";
            
            public const string LabLib_2 = "LabLib_2";
            
            public const string LabLib_3 = "LabLib_3";
            
            public const string LabLib_4 = "LabLib_4";
            
            public const string LL_Copied_Error = "LL_Copied_Error";
            
            public const string LL_Copy_Error = "LL_Copy_Error";
            
            public const string LUA_Error = "LUA_Error";
            
            public const string Lua_Script_Error = "Lua_Script_Error";
            
            public const string Message = "Message";
            
            public const string NextBtn_click_Main_screen = "NextBtn_click_Main_screen";
            
            public const string NextBtn_click_welcome_screen = "NextBtn_click_welcome_screen";
            
            public const string Plate_Add_Error = "Plate_Add_Error";
            
            public const string Plate_Update_Error = "Plate_Update_Error";
            
            public const string PlateLL_Empty = "PlateLL_Empty";
            
            public const string Plugin_Error = "Plugin_Error";
            
            public const string Plugin_NotInstalled_Error = "Plugin_NotInstalled_Error";
            
            public const string Plugin_VersionMismatch_Error = "Plugin_VersionMismatch_Error";
            
            public const string QCHT_Running_Error = "QCHT_Running_Error";
            
            public const string QG_Running_Error = "QG_Running_Error";
            
            public const string Setup_Welcome_Message = "Setup_Welcome_Message";
            
            public const string SQL_Script_Error = "SQL_Script_Error";
            
            public const string Tube_Add_Error = "Tube_Add_Error";
            
            public const string Tube_Update_Error = "Tube_Update_Error";
            
            public const string Version = "Version";

            /// <summary>
            /// Initializes a new instance of the <see cref="ResourceNames"/> class.
            /// </summary>
            public ResourceNames()
            {
            }
        }
        
        /// <summary>
        ///   Defining Compile time constants for self documenting code for MessageKeys
        /// </summary>
        public class MessageKeys
        {
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Adapter_Add_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Adapter_Add_Error, 2040015);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Adapter_Add_Error
            {
                get
                {
                    return _Adapter_Add_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Adapter_Update_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Adapter_Update_Error, 2040016);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Adapter_Update_Error
            {
                get
                {
                    return _Adapter_Update_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _AdminPreviliges_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.AdminPreviliges_Error, 2040056);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey AdminPreviliges_Error
            {
                get
                {
                    return _AdminPreviliges_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Appln_NotInstalled_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Appln_NotInstalled_Error, 2040045);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Appln_NotInstalled_Error
            {
                get
                {
                    return _Appln_NotInstalled_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Appln_VersionMismatch_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Appln_VersionMismatch_Error, 2040046);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Appln_VersionMismatch_Error
            {
                get
                {
                    return _Appln_VersionMismatch_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Audit_EndMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Audit_EndMsg, 2040047);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Audit_EndMsg
            {
                get
                {
                    return _Audit_EndMsg;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Audit_StartMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Audit_StartMsg, 2040048);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Audit_StartMsg
            {
                get
                {
                    return _Audit_StartMsg;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _BackBtn_click_Main_screen = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.BackBtn_click_Main_screen, 2040039);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey BackBtn_click_Main_screen
            {
                get
                {
                    return _BackBtn_click_Main_screen;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _CancelBtn_click_Main_screen = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.CancelBtn_click_Main_screen, 2040041);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CancelBtn_click_Main_screen
            {
                get
                {
                    return _CancelBtn_click_Main_screen;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _CancelBtn_click_welcome_screen = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.CancelBtn_click_welcome_screen, 2040038);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CancelBtn_click_welcome_screen
            {
                get
                {
                    return _CancelBtn_click_welcome_screen;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _CloseBtn_click_welcome_screen = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.CloseBtn_click_welcome_screen, 2040042);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CloseBtn_click_welcome_screen
            {
                get
                {
                    return _CloseBtn_click_welcome_screen;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Config_Corrupt_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Config_Corrupt_Error, 2040022);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Config_Corrupt_Error
            {
                get
                {
                    return _Config_Corrupt_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Config_Inst_Failed = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Config_Inst_Failed, 2040051);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Config_Inst_Failed
            {
                get
                {
                    return _Config_Inst_Failed;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Config_Inst_Start = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Config_Inst_Start, 2040028);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Config_Inst_Start
            {
                get
                {
                    return _Config_Inst_Start;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Config_Load_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Config_Load_Error, 2040003);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Config_Load_Error
            {
                get
                {
                    return _Config_Load_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Config_Setup_File_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Config_Setup_File_Error, 2040023);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Config_Setup_File_Error
            {
                get
                {
                    return _Config_Setup_File_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Config_Success_message = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Config_Success_message, 2040005);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Config_Success_message
            {
                get
                {
                    return _Config_Success_message;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ConfigInst_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.ConfigInst_Error, 2040004);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ConfigInst_Error
            {
                get
                {
                    return _ConfigInst_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ConfigInstAlreadyStarted_msg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.ConfigInstAlreadyStarted_msg, 2040043);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ConfigInstAlreadyStarted_msg
            {
                get
                {
                    return _ConfigInstAlreadyStarted_msg;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ConfigPath_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.ConfigPath_Error, 2040001);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ConfigPath_Error
            {
                get
                {
                    return _ConfigPath_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Core_engine_Start_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Core_engine_Start_Error, 2040006);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Core_engine_Start_Error
            {
                get
                {
                    return _Core_engine_Start_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Core_engine_Stop_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Core_engine_Stop_Error, 2040017);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Core_engine_Stop_Error
            {
                get
                {
                    return _Core_engine_Stop_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Default_LL_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Default_LL_Error, 2040007);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Default_LL_Error
            {
                get
                {
                    return _Default_LL_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DeletaLL_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.DeletaLL_Error, 2040002);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DeletaLL_Error
            {
                get
                {
                    return _DeletaLL_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Generated_LL_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Generated_LL_Error, 2040008);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Generated_LL_Error
            {
                get
                {
                    return _Generated_LL_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Inst_App_Path_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Inst_App_Path_Error, 2040018);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Inst_App_Path_Error
            {
                get
                {
                    return _Inst_App_Path_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Installed = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Installed, 2040029);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Installed
            {
                get
                {
                    return _Installed;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Instrument_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Instrument_Error, 2040024);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Instrument_Error
            {
                get
                {
                    return _Instrument_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LabLib_1 = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LabLib_1, 2040030);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabLib_1
            {
                get
                {
                    return _LabLib_1;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LabLib_2 = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LabLib_2, 2040031);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabLib_2
            {
                get
                {
                    return _LabLib_2;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LabLib_3 = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LabLib_3, 2040032);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabLib_3
            {
                get
                {
                    return _LabLib_3;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LabLib_4 = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LabLib_4, 2040052);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabLib_4
            {
                get
                {
                    return _LabLib_4;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LL_Copied_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LL_Copied_Error, 2040009);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LL_Copied_Error
            {
                get
                {
                    return _LL_Copied_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LL_Copy_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LL_Copy_Error, 2040010);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LL_Copy_Error
            {
                get
                {
                    return _LL_Copy_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _LUA_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.LUA_Error, 2040011);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LUA_Error
            {
                get
                {
                    return _LUA_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Lua_Script_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Lua_Script_Error, 2040000);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Lua_Script_Error
            {
                get
                {
                    return _Lua_Script_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Message = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Message, 2040033);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Message
            {
                get
                {
                    return _Message;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _NextBtn_click_Main_screen = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.NextBtn_click_Main_screen, 2040040);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey NextBtn_click_Main_screen
            {
                get
                {
                    return _NextBtn_click_Main_screen;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _NextBtn_click_welcome_screen = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.NextBtn_click_welcome_screen, 2040037);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey NextBtn_click_welcome_screen
            {
                get
                {
                    return _NextBtn_click_welcome_screen;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plate_Add_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Plate_Add_Error, 2040019);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Plate_Add_Error
            {
                get
                {
                    return _Plate_Add_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plate_Update_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Plate_Update_Error, 2040012);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Plate_Update_Error
            {
                get
                {
                    return _Plate_Update_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _PlateLL_Empty = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.PlateLL_Empty, 2040034);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateLL_Empty
            {
                get
                {
                    return _PlateLL_Empty;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plugin_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Plugin_Error, 2040025);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Plugin_Error
            {
                get
                {
                    return _Plugin_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plugin_NotInstalled_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Plugin_NotInstalled_Error, 2040050);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Plugin_NotInstalled_Error
            {
                get
                {
                    return _Plugin_NotInstalled_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plugin_VersionMismatch_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Plugin_VersionMismatch_Error, 2040049);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Plugin_VersionMismatch_Error
            {
                get
                {
                    return _Plugin_VersionMismatch_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _QCHT_Running_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.QCHT_Running_Error, 2040026);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey QCHT_Running_Error
            {
                get
                {
                    return _QCHT_Running_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _QG_Running_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.QG_Running_Error, 2040027);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey QG_Running_Error
            {
                get
                {
                    return _QG_Running_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Setup_Welcome_Message = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Setup_Welcome_Message, 2040036);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Setup_Welcome_Message
            {
                get
                {
                    return _Setup_Welcome_Message;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _SQL_Script_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.SQL_Script_Error, 2040013);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SQL_Script_Error
            {
                get
                {
                    return _SQL_Script_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Tube_Add_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Tube_Add_Error, 2040020);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Tube_Add_Error
            {
                get
                {
                    return _Tube_Add_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Tube_Update_Error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Tube_Update_Error, 2040021);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Tube_Update_Error
            {
                get
                {
                    return _Tube_Update_Error;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Version = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, ErrorMessages.ResourceNames.Version, 2040035);
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Version
            {
                get
                {
                    return _Version;
                }
            }
        }
    }
}
