/*
 * Looks up the robot control's localized messages from the Messages resources of this assembly,
 * and provides message keys that pair those resources with a name and a number. ResourceManager
 * creates the manager once, guarded by the lock object from InternalSyncObject. The string
 * properties read entries in the culture set through Culture, and MessageKeys builds its keys from
 * the same manager. The symbol is defined so that the SuppressMessage attributes in this file
 * apply, since that attribute takes effect only when CODE_ANALYSIS is set.
 */
#define CODE_ANALYSIS

namespace DraviTec.CoreEngine.RobotControl.Resources
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public class Messages
    {
        private static System.Resources.ResourceManager resourceMan;

        private static object resourceManInternalSyncObject;

        private static System.Globalization.CultureInfo resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                // CompareExchange stores the new object only while the field is still null. When
                // two threads race here, both return the one object that won, so every caller
                // locks on the same instance.
                if (object.Equals(Messages.resourceManInternalSyncObject, null))
                {
                    object value = new global::System.Object();
                    global::System.Threading.Interlocked.CompareExchange(ref Messages.resourceManInternalSyncObject, value, null);
                }

                return Messages.resourceManInternalSyncObject;
            }
        }

        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The outer test skips the lock once the manager exists. The inner test, under the
                // lock, stops a thread that waited on the lock from creating a second manager.
                if (object.Equals(Messages.resourceMan, null))
                {
                    object obj = InternalSyncObject;
                    global::System.Threading.Monitor.Enter(obj);
                    try
                    {
                        if (object.Equals(Messages.resourceMan, null))
                        {
                            Messages.resourceMan = new global::System.Resources.ResourceManager("DraviTec.CoreEngine.RobotControl.Resources.Messages", typeof(Messages).Assembly);
                        }
                    }
                    finally
                    {
                        // Exit sits in finally, so the lock is released even when creating the
                        // manager throws.
                        global::System.Threading.Monitor.Exit(obj);
                    }
                }

                return Messages.resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            // The value is null until set, and a null culture makes GetString use the current
            // thread's UI culture.
            get
            {
                return Messages.resourceCulture;
            }

            set
            {
                // The field is static, so a culture set here affects every later lookup by all the
                // string properties, on all threads.
                Messages.resourceCulture = value;
            }
        }

        /// <summary>
        /// The port name the simulator reports.
        /// </summary>
        public static string ScanUsbFake0
        {
            get
            {
                // Returns null when no entry of this name is found for the culture or its
                // fallbacks.
                return Messages.ResourceManager.GetString("ScanUsbFake0", resourceCulture);
            }
        }

        /// <summary>
        /// Format of the header bytes of a sent packet.
        /// </summary>
        public static string SerialCommunication_SendPackageInfo
        {
            get
            {
                return Messages.ResourceManager.GetString("SerialCommunication_SendPackageInfo", resourceCulture);
            }
        }

        /// <summary>
        /// Format of one data byte of a sent packet.
        /// </summary>
        public static string SerialCommunication_Info
        {
            get
            {
                return Messages.ResourceManager.GetString("SerialCommunication_Info", resourceCulture);
            }
        }

        /// <summary>
        /// Message resource names.
        /// </summary>
        public class ResourceNames
        {
            /// <summary>
            /// These constants repeat the entry names that the properties and the message keys
            /// read. InstrumentInformation and SerialCommunication_StartPortQuery have no string
            /// property here and are reached only through MessageKeys.
            /// </summary>
            public const string InstrumentInformation = "InstrumentInformation";

            public const string ScanUsbFake0 = "ScanUsbFake0";

            public const string SerialCommunication_Info = "SerialCommunication_Info";

            public const string SerialCommunication_SendPackageInfo = "SerialCommunication_SendPackageInfo";

            public const string SerialCommunication_StartPortQuery = "SerialCommunication_StartPortQuery";
        }

        /// <summary>
        /// Message key constants.
        /// </summary>
        public class MessageKeys
        {
            private static MessageKey instrumentInformation;

            private static MessageKey serialCommunicationStartPortQuery;

            /// <summary>
            /// The static constructor runs before the first use of MessageKeys. It reads
            /// Messages.ResourceManager, which creates the shared manager if no lookup has done so
            /// yet, and both keys are given that same manager.
            /// </summary>
            static MessageKeys()
            {
                MessageKeys.instrumentInformation = new MessageKey(Messages.ResourceManager, "InstrumentInformation", 610000);
                MessageKeys.serialCommunicationStartPortQuery = new MessageKey(Messages.ResourceManager, "SerialCommunication_StartPortQuery", 610001);
            }

            /// <summary>
            /// Message key of the instrument information message.
            /// </summary>
            public static MessageKey InstrumentInformation
            {
                get
                {
                    return MessageKeys.instrumentInformation;
                }
            }

            /// <summary>
            /// Message key of the port query start message.
            /// </summary>
            public static MessageKey SerialCommunication_StartPortQuery
            {
                get
                {
                    return MessageKeys.serialCommunicationStartPortQuery;
                }
            }
        }
    }
}
