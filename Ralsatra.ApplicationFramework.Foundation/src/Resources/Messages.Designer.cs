namespace Ralsatra.ApplicationFramework.Foundation.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(ApplyToMembers=true, Exclude=true)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    
    public class Messages      
    {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() {
        }

        /// <summary>
        /// Object used for internal synchronization.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new global::System.Object(), null);
                }
                return Messages._internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(Messages._resourceManager, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsatra.ApplicationFramework.Foundation.Resources.Messages", typeof(Messages).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref Messages._resourceManager, temp);
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return Messages._resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return Messages._resourceCulture;
            }
            set {
                Messages._resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activated.
        /// </summary>
        public static string Enum_UserAccountStatus_Activated {
            get {
                return Messages.ResourceManager.GetString("Enum_UserAccountStatus_Activated", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivated.
        /// </summary>
        public static string Enum_UserAccountStatus_Deactivated {
            get {
                return Messages.ResourceManager.GetString("Enum_UserAccountStatus_Deactivated", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The supplied file is missing..
        /// </summary>
        public static string TalritroSignerService_FileNotFound {
            get {
                return Messages.ResourceManager.GetString("TalritroSignerService_FileNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The calculated signature does not match the signature of the Talritro instrument..
        /// </summary>
        public static string TalritroSignerService_InvalidSignature {
            get {
                return Messages.ResourceManager.GetString("TalritroSignerService_InvalidSignature", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The supplied file does not contain valid XML data..
        /// </summary>
        public static string TalritroSignerService_InvalidXmlData {
            get {
                return Messages.ResourceManager.GetString("TalritroSignerService_InvalidXmlData", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The supplied XML data contains no signature..
        /// </summary>
        public static string TalritroSignerService_SignatureNotFound {
            get {
                return Messages.ResourceManager.GetString("TalritroSignerService_SignatureNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are not authorized to read the supplied file..
        /// </summary>
        public static string TalritroSignerService_UnauthorizedAccess {
            get {
                return Messages.ResourceManager.GetString("TalritroSignerService_UnauthorizedAccess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A role must be valid for positive time.
        /// </summary>
        public static string Role_ExpiryTimeHasToBeGreaterThanZero_Validation {
            get {
                return Messages.ResourceManager.GetString("Role_ExpiryTimeHasToBeGreaterThanZero_Validation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid user name or password.
        /// </summary>
        public static string SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg {
            get {
                return Messages.ResourceManager.GetString("SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The supplied user has not the authorization to open this application..
        /// </summary>
        public static string SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg {
            get {
                return Messages.ResourceManager.GetString("SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The current user has too many failed login atempts or is disabled..
        /// </summary>
        public static string SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_ErrorMsg {
            get {
                return Messages.ResourceManager.GetString("SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_Err" +
                        "orMsg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A user must have defined at least one role for proper access.
        /// </summary>
        public static string User_AtLeastOneRoleHasToBeDefined_Validation {
            get {
                return Messages.ResourceManager.GetString("User_AtLeastOneRoleHasToBeDefined_Validation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML file contains more than one signature..
        /// </summary>
        public static string XmlSignatureService_MoreThanOneSignatureFoundException {
            get {
                return Messages.ResourceManager.GetString("XmlSignatureService_MoreThanOneSignatureFoundException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified XML file contains no signature..
        /// </summary>
        public static string XmlSignatureService_NoSignatureFoundException {
            get {
                return Messages.ResourceManager.GetString("XmlSignatureService_NoSignatureFoundException", _resourceCulture);
            }
        }

        public class ResourceNames
        {        
            public const string Enum_UserAccountStatus_Activated = "Enum_UserAccountStatus_Activated";

            public const string Enum_UserAccountStatus_Deactivated = "Enum_UserAccountStatus_Deactivated";

            public const string TalritroSignerService_FileNotFound = "TalritroSignerService_FileNotFound";

            public const string TalritroSignerService_InvalidSignature = "TalritroSignerService_InvalidSignature";

            public const string TalritroSignerService_InvalidXmlData = "TalritroSignerService_InvalidXmlData";

            public const string TalritroSignerService_SignatureNotFound = "TalritroSignerService_SignatureNotFound";

            public const string TalritroSignerService_UnauthorizedAccess = "TalritroSignerService_UnauthorizedAccess";

            public const string Role_ExpiryTimeHasToBeGreaterThanZero_Validation = "Role_ExpiryTimeHasToBeGreaterThanZero_Validation";

            public const string SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg = "SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg";

            public const string SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg = "SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg";

            public const string SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_ErrorMsg = "SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_Err" +
                "orMsg";

            public const string User_AtLeastOneRoleHasToBeDefined_Validation = "User_AtLeastOneRoleHasToBeDefined_Validation";

            public const string XmlSignatureService_MoreThanOneSignatureFoundException = "XmlSignatureService_MoreThanOneSignatureFoundException";

            public const string XmlSignatureService_NoSignatureFoundException = "XmlSignatureService_NoSignatureFoundException";
        }

        public class MessageKeys
        {        
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Enum_UserAccountStatus_Activated = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.Enum_UserAccountStatus_Activated, 1110003);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_UserAccountStatus_Activated {
                get {
                    return _Enum_UserAccountStatus_Activated;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Enum_UserAccountStatus_Deactivated = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.Enum_UserAccountStatus_Deactivated, 1110004);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_UserAccountStatus_Deactivated {
                get {
                    return _Enum_UserAccountStatus_Deactivated;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _TalritroSignerService_FileNotFound = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.TalritroSignerService_FileNotFound, 1110009);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TalritroSignerService_FileNotFound {
                get {
                    return _TalritroSignerService_FileNotFound;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _TalritroSignerService_InvalidSignature = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.TalritroSignerService_InvalidSignature, 1110011);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TalritroSignerService_InvalidSignature {
                get {
                    return _TalritroSignerService_InvalidSignature;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _TalritroSignerService_InvalidXmlData = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.TalritroSignerService_InvalidXmlData, 1110014);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TalritroSignerService_InvalidXmlData {
                get {
                    return _TalritroSignerService_InvalidXmlData;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _TalritroSignerService_SignatureNotFound = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.TalritroSignerService_SignatureNotFound, 1110012);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TalritroSignerService_SignatureNotFound {
                get {
                    return _TalritroSignerService_SignatureNotFound;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _TalritroSignerService_UnauthorizedAccess = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.TalritroSignerService_UnauthorizedAccess, 1110010);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TalritroSignerService_UnauthorizedAccess {
                get {
                    return _TalritroSignerService_UnauthorizedAccess;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Role_ExpiryTimeHasToBeGreaterThanZero_Validation = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.Role_ExpiryTimeHasToBeGreaterThanZero_Validation, 1110005);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Role_ExpiryTimeHasToBeGreaterThanZero_Validation {
                get {
                    return _Role_ExpiryTimeHasToBeGreaterThanZero_Validation;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg, 1110000);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg {
                get {
                    return _SessionController_AuthenticationError_InvalidUserNameOrPassword_ErrorMsg;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg, 1110001);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg {
                get {
                    return _SessionController_AuthenticationError_NoAuthorizationForMode_ErrorMsg;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_ErrorMsg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_ErrorMsg, 1110002);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_ErrorMsg {
                get {
                    return _SessionController_AuthenticationError_TooManyFailedAttemptsOrUserIsDeactivated_ErrorMsg;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _User_AtLeastOneRoleHasToBeDefined_Validation = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.User_AtLeastOneRoleHasToBeDefined_Validation, 1110006);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey User_AtLeastOneRoleHasToBeDefined_Validation {
                get {
                    return _User_AtLeastOneRoleHasToBeDefined_Validation;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _XmlSignatureService_MoreThanOneSignatureFoundException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.XmlSignatureService_MoreThanOneSignatureFoundException, 1110008);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey XmlSignatureService_MoreThanOneSignatureFoundException {
                get {
                    return _XmlSignatureService_MoreThanOneSignatureFoundException;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _XmlSignatureService_NoSignatureFoundException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.Messages.ResourceNames.XmlSignatureService_NoSignatureFoundException, 1110007);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey XmlSignatureService_NoSignatureFoundException {
                get {
                    return _XmlSignatureService_NoSignatureFoundException;
                }
            }
        }
    }
}
