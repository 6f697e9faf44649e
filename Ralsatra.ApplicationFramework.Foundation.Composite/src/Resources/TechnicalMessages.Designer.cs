using System;
using Ralsatra.ApplicationFramework.Foundation.Composite;
 namespace Ralsatra.ApplicationFramework.Foundation.Composite.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TechnicalMessages {
        
        public class ResourceNames
        {
            public const string AsyncServiceBase_HandleAlreadyInUseArgumentException = @"AsyncServiceBase_HandleAlreadyInUseArgumentException";
            public const string AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException = @"AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException";
            public const string AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException = @"AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException";
            public const string ServiceUserAuthenticationService_RALSATRAServiceUser = @"ServiceUserAuthenticationService_RALSATRAServiceUser";
            public const string SessionController_CannotCheckRightsException = @"SessionController_CannotCheckRightsException";
            public const string SessionController_CannotEndSessionException = @"SessionController_CannotEndSessionException";
            public const string SessionController_CannotStartNewSessionException = @"SessionController_CannotStartNewSessionException";
            public const string SessionController_CannotUnlockSessionException = @"SessionController_CannotUnlockSessionException";
            public const string SessionController_NoActiveSessionException = @"SessionController_NoActiveSessionException";
            public const string TimeoutTimer_TimerAlreadyStartedException = @"TimeoutTimer_TimerAlreadyStartedException";
            public const string TimeoutTimer_TimerNotStartedException = @"TimeoutTimer_TimerNotStartedException";
        }

        public class MessageKeys
        {
            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _AsyncServiceBase_HandleAlreadyInUseArgumentException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"AsyncServiceBase_HandleAlreadyInUseArgumentException", 1200008);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AsyncServiceBase_HandleAlreadyInUseArgumentException
            {
                get { return _AsyncServiceBase_HandleAlreadyInUseArgumentException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException", 1200009);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException
            {
                get { return _AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException", 1200010);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException
            {
                get { return _AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserAuthenticationService_RALSATRAServiceUser = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"ServiceUserAuthenticationService_RALSATRAServiceUser", 1200000);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserAuthenticationService_RALSATRAServiceUser
            {
                get { return _ServiceUserAuthenticationService_RALSATRAServiceUser; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_CannotCheckRightsException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"SessionController_CannotCheckRightsException", 1200003);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_CannotCheckRightsException
            {
                get { return _SessionController_CannotCheckRightsException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_CannotEndSessionException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"SessionController_CannotEndSessionException", 1200004);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_CannotEndSessionException
            {
                get { return _SessionController_CannotEndSessionException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_CannotStartNewSessionException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"SessionController_CannotStartNewSessionException", 1200005);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_CannotStartNewSessionException
            {
                get { return _SessionController_CannotStartNewSessionException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_CannotUnlockSessionException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"SessionController_CannotUnlockSessionException", 1200006);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_CannotUnlockSessionException
            {
                get { return _SessionController_CannotUnlockSessionException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionController_NoActiveSessionException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"SessionController_NoActiveSessionException", 1200007);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionController_NoActiveSessionException
            {
                get { return _SessionController_NoActiveSessionException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _TimeoutTimer_TimerAlreadyStartedException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"TimeoutTimer_TimerAlreadyStartedException", 1200001);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey TimeoutTimer_TimerAlreadyStartedException
            {
                get { return _TimeoutTimer_TimerAlreadyStartedException; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _TimeoutTimer_TimerNotStartedException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, @"TimeoutTimer_TimerNotStartedException", 1200002);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey TimeoutTimer_TimerNotStartedException
            {
                get { return _TimeoutTimer_TimerNotStartedException; }
            }

        }
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        public TechnicalMessages()
        {
        }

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
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager(@"Ralsatra.ApplicationFramework.Foundation.Composite.Resources.TechnicalMessages", typeof(TechnicalMessages).Assembly));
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
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcensuchen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Handle kann nicht von mehreren Threads gleichzeitig verwendet werden. Stellen Sie sicher, dass Sie keine Aufrufe durch ungesperrte Threads durchführen. Eine Ausnahme hiervon sind Aufrufe von AbortAsync. ähnelt.
        /// </summary>
        public static string AsyncServiceBase_HandleAlreadyInUseArgumentException {
            get {
                return ResourceManager.GetString("AsyncServiceBase_HandleAlreadyInUseArgumentException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AsyncServiceCompletedEventArgs.Result kann nicht gelesen werden, da der asynchrone Dienst abgebrochen wurde. ähnelt.
        /// </summary>
        public static string AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException {
            get {
                return ResourceManager.GetString("AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AsyncServiceCompletedEventArgs.Result kann nicht gelesen werden, da der asynchrone Dienst einen Fehler gefunden hat. ähnelt.
        /// </summary>
        public static string AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException {
            get {
                return ResourceManager.GetString("AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RALSATRA-Servicebenutzer ähnelt.
        /// </summary>
        public static string ServiceUserAuthenticationService_RALSATRAServiceUser {
            get {
                return ResourceManager.GetString("ServiceUserAuthenticationService_RALSATRAServiceUser", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unmöglich zu überprüfen, ob dem Benutzer die Zugriffsrechte &quot;{0}&quot; gewährt werden ähnelt.
        /// </summary>
        public static string SessionController_CannotCheckRightsException {
            get {
                return ResourceManager.GetString("SessionController_CannotCheckRightsException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unmöglich, die aktuelle Sitzung zu beenden. ähnelt.
        /// </summary>
        public static string SessionController_CannotEndSessionException {
            get {
                return ResourceManager.GetString("SessionController_CannotEndSessionException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kann keine neue Sitzung starten. ähnelt.
        /// </summary>
        public static string SessionController_CannotStartNewSessionException {
            get {
                return ResourceManager.GetString("SessionController_CannotStartNewSessionException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die aktuelle Sitzung kann nicht entsperrt werden. ähnelt.
        /// </summary>
        public static string SessionController_CannotUnlockSessionException {
            get {
                return ResourceManager.GetString("SessionController_CannotUnlockSessionException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine aktuelle Sitzung verfügbar ähnelt.
        /// </summary>
        public static string SessionController_NoActiveSessionException {
            get {
                return ResourceManager.GetString("SessionController_NoActiveSessionException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Timer ist bereits gestartet. Stellen Sie sicher, dass der Timer gestoppt wird, bevor Sie ihn starten. ähnelt.
        /// </summary>
        public static string TimeoutTimer_TimerAlreadyStartedException {
            get {
                return ResourceManager.GetString("TimeoutTimer_TimerAlreadyStartedException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Timer wurde nicht gestartet. Stellen Sie sicher, dass der Timer gestartet wird, bevor Sie ihn stoppen. ähnelt.
        /// </summary>
        public static string TimeoutTimer_TimerNotStartedException {
            get {
                return ResourceManager.GetString("TimeoutTimer_TimerNotStartedException", _resourceCulture);
            }
        }
    }
}
