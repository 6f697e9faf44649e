namespace DraviTec.CoreApp.Controls.Resources
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using System.Threading;
    using Ralsatra.ApplicationFramework.Internationalization;
    
    
    /// <summary>
    ///  Auto-generated class to provide strongly typed access to the Settings/Resources/
    ///  Messages.resx file. Please do not change any of the code contained in this file.
    ///  If "Build Action" for the resource is not set to "Embedded Resource", take the
    ///  following steps:
    ///      1: Open the Settings/Resources/Messages.resx file in Visual Studio.
    ///      2: In the 'Resources Designer' window select the tab: Strings.
    ///      3: In the 'Resources Designer' window locate the item: Messages.
    ///      4: In the 'Resources Designer' window right click the item: Messages.
    ///      5: Open the 'Properties' window.
    ///      6: For the property 'Build Action' select the value 'Embedded Resource'.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode()]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class Messages
    {
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages()
        {
        }
        
        private static ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static CultureInfo _resourceCulture;

        public static object InternalSyncObject
        {
            get
            {
                if (ReferenceEquals(_internalSyncObject, null))
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);

                return _internalSyncObject;
            }
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals((object) _resourceManager, null))
                {
                    Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (ReferenceEquals((object) _resourceManager, null))
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.CoreApp.Controls.Resources.Messages", typeof(Messages).Assembly));
                    }
                    finally
                    {
                        Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this
        /// strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => _resourceCulture;
            set => _resourceCulture = value;
        }

        /// <summary>
        /// Looks up and returns the localized resource of key 'Enum_ControlType_NoRT'.
        /// </summary>
        public static string Enum_ControlType_NoRT => ResourceManager.GetString(ResourceNames.Enum_ControlType_NoRT, _resourceCulture);

        /// <summary>
        /// Looks up and returns the localized resource of key 'Enum_PipettingPattern_Clockwise'.
        /// </summary>
        public static string Enum_PipettingPattern_Clockwise => ResourceManager.GetString(ResourceNames.Enum_PipettingPattern_Clockwise, _resourceCulture);

        /// <summary>
        /// Looks up and returns the localized resource of key 'Enum_PipettingPattern_Horizontal'.
        /// </summary>
        public static string Enum_PipettingPattern_Horizontal => ResourceManager.GetString(ResourceNames.Enum_PipettingPattern_Horizontal, _resourceCulture);

        /// <summary>
        /// Looks up and returns the localized resource of key 'Enum_PipettingPattern_Vertical'.
        /// </summary>
        public static string Enum_PipettingPattern_Vertical => ResourceManager.GetString(ResourceNames.Enum_PipettingPattern_Vertical, _resourceCulture);

        /// <summary>
        /// Looks up and returns the localized resource of key 'PipettingOrder_Select_Name_wrn'.
        /// </summary>
        public static string PipettingOrder_Select_Name_wrn => ResourceManager.GetString(ResourceNames.PipettingOrder_Select_Name_wrn, _resourceCulture);

        /// <summary>
        /// Looks up and returns the localized resource of key 'Replicate_Validation'.
        /// </summary>
        public static string Replicate_Validation => ResourceManager.GetString(ResourceNames.Replicate_Validation, _resourceCulture);

        /// <summary>
        /// Looks up and returns the localized resource of key 'WarningDialog_wrn'.
        /// </summary>
        public static string WarningDialog_wrn => ResourceManager.GetString(ResourceNames.WarningDialog_wrn, _resourceCulture);

        public class ResourceNames
        {
            public ResourceNames()
            {
            }

            
            
            /// <summary>
            /// Looks up and returns the localized resource of key 'Enum_ControlType_NoRT'.
            /// </summary>
            public const string Enum_ControlType_NoRT = "Enum_ControlType_NoRT";
            
            /// <summary>
            /// Looks up and returns the localized resource of key 'Enum_PipettingPattern_Clockwise'.
            /// </summary>
            public const string Enum_PipettingPattern_Clockwise = "Enum_PipettingPattern_Clockwise";
            
            /// <summary>
            /// Looks up and returns the localized resource of key 'Enum_PipettingPattern_Horizontal'.
            /// </summary>
            public const string Enum_PipettingPattern_Horizontal = "Enum_PipettingPattern_Horizontal";
            
            /// <summary>
            /// Looks up and returns the localized resource of key 'Enum_PipettingPattern_Vertical'.
            /// </summary>
            public const string Enum_PipettingPattern_Vertical = "Enum_PipettingPattern_Vertical";

            /// <summary>
            /// Looks up and returns the localized resource of key 'PipettingOrder_Select_Name_wrn'.
            /// </summary>
            public const string PipettingOrder_Select_Name_wrn = "PipettingOrder_Select_Name_wrn";
            
            /// <summary>
            /// Looks up and returns the localized resource of key 'Replicate_Validation'.
            /// </summary>
            public const string Replicate_Validation = "Replicate_Validation";

            /// <summary>
            /// Looks up and returns the localized resource of key 'WarningDialog_wrn'.
            /// </summary>
            public const string WarningDialog_wrn = "WarningDialog_wrn";
        }

        public class MessageKeys
        {
            static MessageKeys() {
                _enumControlTypeNoRT = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.Enum_ControlType_NoRT, 2140006);
                _enumPipettingPatternClockwise = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.Enum_PipettingPattern_Clockwise, 2140005);
                _enumPipettingPatternHorizontal = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.Enum_PipettingPattern_Horizontal, 2140000);
                _enumPipettingPatternVertical = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.Enum_PipettingPattern_Vertical, 2140001);
                _pipettingOrderSelectNameWrn = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.PipettingOrder_Select_Name_wrn, 2140002);
                _replicateValidation = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.Replicate_Validation, 2140003);
                _warningDialogWrn = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.WarningDialog_wrn, 2140004);
            }

            public MessageKeys()
            {
            }
            
            private static MessageKey _enumControlTypeNoRT;

            private static MessageKey _enumPipettingPatternClockwise;

            private static MessageKey _enumPipettingPatternHorizontal;

            private static MessageKey _enumPipettingPatternVertical;

            private static MessageKey _pipettingOrderSelectNameWrn;

            private static MessageKey _replicateValidation;

            private static MessageKey _warningDialogWrn;

            public static MessageKey Enum_ControlType_NoRT => _enumControlTypeNoRT;
            
            public static MessageKey Enum_PipettingPattern_Clockwise => _enumPipettingPatternClockwise;
            
            public static MessageKey Enum_PipettingPattern_Horizontal => _enumPipettingPatternHorizontal;
            
            public static MessageKey Enum_PipettingPattern_Vertical => _enumPipettingPatternVertical;
            
            public static MessageKey PipettingOrder_Select_Name_wrn => _pipettingOrderSelectNameWrn;

            public static MessageKey Replicate_Validation => _replicateValidation;

            public static MessageKey WarningDialog_wrn => _warningDialogWrn;
        }
    }
}
