#region

using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using Ralsatra.ApplicationFramework.Internationalization;

#endregion

#pragma warning disable 1591

namespace Ralsatra.ApplicationFramework.Foundation.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)] [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")] [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")] [DebuggerNonUserCode] public class TechnicalMessages
    {
        #region Fields

        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TechnicalMessages" /> class.<br />
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")] public TechnicalMessages()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets the sync object to make multithreaded access to <see cref="_resourceManager" /> thread safe.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }

                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)] public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    Monitor.Enter(InternalSyncObject);

                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            Interlocked.Exchange(
                                ref _resourceManager,
                                new ResourceManager(
                                    "Ralsatra.ApplicationFramework.Foundation.Resources.TechnicalMessages",
                                    typeof(TechnicalMessages).Assembly));
                        }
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
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)] public static CultureInfo Culture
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

        public static string AsyncServiceBase_HandleAlreadyInUseArgumentException
        {
            get
            {
                return ResourceManager.GetString("AsyncServiceBase_HandleAlreadyInUseArgumentException", _resourceCulture);
            }
        }

        public static string AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException
        {
            get
            {
                return ResourceManager.GetString(
                    "AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException",
                    _resourceCulture);
            }
        }

        public static string AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException
        {
            get
            {
                return ResourceManager.GetString(
                    "AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException",
                    _resourceCulture);
            }
        }

        public static string AuthenticationFailedResponse_InvalidAccessToUserPropertyException
        {
            get
            {
                return ResourceManager.GetString(
                    "AuthenticationFailedResponse_InvalidAccessToUserPropertyException",
                    _resourceCulture);
            }
        }

        public static string ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_
        {
            get
            {
                return ResourceManager.GetString(
                    "ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_NoString_Exception
        {
            get
            {
                return ResourceManager.GetString("CloneBase_CloneByReflection_NoString_Exception", _resourceCulture);
            }
        }

        public static string CloneBase_CloneByReflection_StackCloneNotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneByReflection_StackCloneNotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneList_ExpectedEnumerable_Exception
        {
            get
            {
                return ResourceManager.GetString("CloneBase_CloneList_ExpectedEnumerable_Exception", _resourceCulture);
            }
        }

        public static string CloneBase_CloneList_ExpectedIList_Exception
        {
            get { return ResourceManager.GetString("CloneBase_CloneList_ExpectedIList_Exception", _resourceCulture); }
        }

        public static string CloneBase_CloneList_ExpectedThatValueIsWritable_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneList_ExpectedThatValueIsWritable_Exception",
                    _resourceCulture);
            }
        }

        public static string CloneBase_CloneList_ObjectNotAnArray
        {
            get { return ResourceManager.GetString("CloneBase_CloneList_ObjectNotAnArray", _resourceCulture); }
        }

        public static string CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception
        {
            get
            {
                return ResourceManager.GetString(
                    "CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception",
                    _resourceCulture);
            }
        }

        public static string InnerListIsNotGenericListException
        {
            get { return ResourceManager.GetString("InnerListIsNotGenericListException", _resourceCulture); }
        }

        public static string ObjectModelBase_ICollectionTypeNotComparedException
        {
            get
            {
                return ResourceManager.GetString(
                    "ObjectModelBase_ICollectionTypeNotComparedException",
                    _resourceCulture);
            }
        }

        public static string ObjectModelBase_NonBooleanTokenFoundException
        {
            get
            {
                return ResourceManager.GetString("ObjectModelBase_NonBooleanTokenFoundException", _resourceCulture);
            }
        }

        public static string ObjectModelBase_NonNumericalTokenFoundException
        {
            get
            {
                return ResourceManager.GetString("ObjectModelBase_NonNumericalTokenFoundException", _resourceCulture);
            }
        }

        public static string PropertyHelper_InvalidPropertyExpressionException
        {
            get
            {
                return ResourceManager.GetString("PropertyHelper_InvalidPropertyExpressionException", _resourceCulture);
            }
        }

        public static string PropertyIsNotDefinedOnTypeException
        {
            get { return ResourceManager.GetString("PropertyIsNotDefinedOnTypeException", _resourceCulture); }
        }

        public static string RalsatraArgumentException_CompleteFormat
        {
            get { return ResourceManager.GetString("RalsatraArgumentException_CompleteFormat", _resourceCulture); }
        }

        public static string RalsatraArgumentException_ParameterFormat
        {
            get { return ResourceManager.GetString("RalsatraArgumentException_ParameterFormat", _resourceCulture); }
        }

        public static string RalsatraObservableCollection_PropertyDoesNotExistException
        {
            get
            {
                return ResourceManager.GetString(
                    "RalsatraObservableCollection_PropertyDoesNotExistException",
                    _resourceCulture);
            }
        }

        public static string RalsatraObservableCollection_WrongTypeArgumentException
        {
            get
            {
                return ResourceManager.GetString(
                    "RalsatraObservableCollection_WrongTypeArgumentException",
                    _resourceCulture);
            }
        }

        public static string RalsatraObservableList_InvalidPropertyNameException
        {
            get { return ResourceManager.GetString("RalsatraObservableList_InvalidPropertyNameException", _resourceCulture); }
        }

        public static string RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException
        {
            get
            {
                return ResourceManager.GetString(
                    "RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException",
                    _resourceCulture);
            }
        }

        public static string RalsatraObservableTransactionalList_CalledEndTransactionTwiceException
        {
            get
            {
                return ResourceManager.GetString(
                    "RalsatraObservableTransactionalList_CalledEndTransactionTwiceException",
                    _resourceCulture);
            }
        }

        public static string RemoteStateMonitorController_AddEventReturnedNull
        {
            get
            {
                return ResourceManager.GetString("RemoteStateMonitorController_AddEventReturnedNull", _resourceCulture);
            }
        }

        public static string RemoteStateMonitorController_StartRunReturnedNull
        {
            get
            {
                return ResourceManager.GetString(
                    "RemoteStateMonitorController_StartRunReturnedNull",
                    _resourceCulture);
            }
        }

        public static string ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed
        {
            get
            {
                return ResourceManager.GetString(
                    "ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed",
                    _resourceCulture);
            }
        }

        public static string SessionController_CannotCheckRightsException
        {
            get { return ResourceManager.GetString("SessionController_CannotCheckRightsException", _resourceCulture); }
        }

        public static string SessionController_CannotEndSessionException
        {
            get { return ResourceManager.GetString("SessionController_CannotEndSessionException", _resourceCulture); }
        }

        public static string SessionController_CannotStartNewSessionException
        {
            get
            {
                return ResourceManager.GetString(
                    "SessionController_CannotStartNewSessionException",
                    _resourceCulture);
            }
        }

        public static string SessionController_CannotUnlockSessionException
        {
            get
            {
                return ResourceManager.GetString("SessionController_CannotUnlockSessionException", _resourceCulture);
            }
        }

        public static string SessionController_NoActiveSessionException
        {
            get
            {
                return ResourceManager.GetString("SessionController_NoActiveSessionException", _resourceCulture);
            }
        }

        public static string TimeoutTimer_TimerAlreadyStartedException
        {
            get
            {
                return ResourceManager.GetString("TimeoutTimer_TimerAlreadyStartedException", _resourceCulture);
            }
        }

        public static string TimeoutTimer_TimerNotStartedException
        {
            get { return ResourceManager.GetString("TimeoutTimer_TimerNotStartedException", _resourceCulture); }
        }

        public static string TransferObjectBase_CreateReferenceValidatorFailed
        {
            get
            {
                return ResourceManager.GetString("TransferObjectBase_CreateReferenceValidatorFailed", _resourceCulture);
            }
        }

        public static string User_NoRolesAreDefinedException
        {
            get { return ResourceManager.GetString("User_NoRolesAreDefinedException", _resourceCulture); }
        }

        public static string ValidationBase_NoMessageForValidationKeyFoundException
        {
            get
            {
                return ResourceManager.GetString(
                    "ValidationBase_NoMessageForValidationKeyFoundException",
                    _resourceCulture);
            }
        }

        public static string XmlSignatureService_InvalidXmlDocumentNoRootElementFound
        {
            get
            {
                return ResourceManager.GetString(
                    "XmlSignatureService_InvalidXmlDocumentNoRootElementFound",
                    _resourceCulture);
            }
        }

        #endregion

        #region Nested Class: MessageKeys

        /// <summary>
        ///   Singleton message keys class.
        /// </summary>
        public class MessageKeys
        {
            #region Fields

            private static MessageKey _AsyncServiceBase_HandleAlreadyInUseArgumentException =
                new MessageKey(ResourceManager, "AsyncServiceBase_HandleAlreadyInUseArgumentException", 1120000);
            private static MessageKey _AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException =
                new MessageKey(ResourceManager, "AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException", 1120001);
            private static MessageKey _AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException =
                new MessageKey(ResourceManager, "AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException", 1120002);
            private static MessageKey _AuthenticationFailedResponse_InvalidAccessToUserPropertyException =
                new MessageKey(ResourceManager, "AuthenticationFailedResponse_InvalidAccessToUserPropertyException", 1120003);
            private static MessageKey _ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_ =
                new MessageKey(ResourceManager, "ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_", 1120004);
            private static MessageKey _CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception", 1120041);
            private static MessageKey _CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception", 1120032);
            private static MessageKey _CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception", 1120029);
            private static MessageKey _CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception", 1120030);
            private static MessageKey _CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception", 1120031);
            private static MessageKey _CloneBase_CloneByReflection_NoString_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_NoString_Exception", 1120027);
            private static MessageKey _CloneBase_CloneByReflection_StackCloneNotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneByReflection_StackCloneNotSupported_Exception", 1120028);
            private static MessageKey _CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception", 1120039);
            private static MessageKey _CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception", 1120040);
            private static MessageKey _CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception", 1120036);
            private static MessageKey _CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception", 1120037);
            private static MessageKey _CloneBase_CloneList_ExpectedEnumerable_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneList_ExpectedEnumerable_Exception", 1120033);
            private static MessageKey _CloneBase_CloneList_ExpectedIList_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneList_ExpectedIList_Exception", 1120034);
            private static MessageKey _CloneBase_CloneList_ExpectedThatValueIsWritable_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneList_ExpectedThatValueIsWritable_Exception", 1120035);
            private static MessageKey _CloneBase_CloneList_ObjectNotAnArray =
                new MessageKey(ResourceManager, "CloneBase_CloneList_ObjectNotAnArray", 1120044);
            private static MessageKey _CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception =
                new MessageKey(ResourceManager, "CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception", 1120038);
            private static MessageKey _InnerListIsNotGenericListException =
                new MessageKey(ResourceManager, "InnerListIsNotGenericListException", 1120005);
            private static MessageKey _ObjectModelBase_ICollectionTypeNotComparedException =
                new MessageKey(ResourceManager, "ObjectModelBase_ICollectionTypeNotComparedException", 1120006);
            private static MessageKey _ObjectModelBase_NonBooleanTokenFoundException =
                new MessageKey(ResourceManager, "ObjectModelBase_NonBooleanTokenFoundException", 1120007);
            private static MessageKey _ObjectModelBase_NonNumericalTokenFoundException =
                new MessageKey(ResourceManager, "ObjectModelBase_NonNumericalTokenFoundException", 1120008);
            private static MessageKey _PropertyHelper_InvalidPropertyExpressionException =
                new MessageKey(ResourceManager, "PropertyHelper_InvalidPropertyExpressionException", 1120009);
            private static MessageKey _PropertyIsNotDefinedOnTypeException =
                new MessageKey(ResourceManager, "PropertyIsNotDefinedOnTypeException", 1120010);
            private static MessageKey _RalsatraArgumentException_CompleteFormat =
                new MessageKey(ResourceManager, "RalsatraArgumentException_CompleteFormat", 1120011);
            private static MessageKey _RalsatraArgumentException_ParameterFormat =
                new MessageKey(ResourceManager, "RalsatraArgumentException_ParameterFormat", 1120012);
            private static MessageKey _RalsatraObservableCollection_PropertyDoesNotExistException =
                new MessageKey(ResourceManager, "RalsatraObservableCollection_PropertyDoesNotExistException", 1120013);
            private static MessageKey _RalsatraObservableCollection_WrongTypeArgumentException =
                new MessageKey(ResourceManager, "RalsatraObservableCollection_WrongTypeArgumentException", 1120014);
            private static MessageKey _RalsatraObservableList_InvalidPropertyNameException =
                new MessageKey(ResourceManager, "RalsatraObservableList_InvalidPropertyNameException", 1120015);
            private static MessageKey _RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException =
                new MessageKey(ResourceManager, "RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException", 1120016);
            private static MessageKey _RalsatraObservableTransactionalList_CalledEndTransactionTwiceException =
                new MessageKey(ResourceManager, "RalsatraObservableTransactionalList_CalledEndTransactionTwiceException", 1120017);
            private static MessageKey _RemoteStateMonitorController_AddEventReturnedNull =
                new MessageKey(ResourceManager, "RemoteStateMonitorController_AddEventReturnedNull", 1120047);
            private static MessageKey _RemoteStateMonitorController_StartRunReturnedNull =
                new MessageKey(ResourceManager, "RemoteStateMonitorController_StartRunReturnedNull", 1120048);
            private static MessageKey _ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed =
                new MessageKey(ResourceManager, "ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed", 1120046);
            private static MessageKey _SessionController_CannotCheckRightsException =
                new MessageKey(ResourceManager, "SessionController_CannotCheckRightsException", 1120018);
            private static MessageKey _SessionController_CannotEndSessionException =
                new MessageKey(ResourceManager, "SessionController_CannotEndSessionException", 1120019);
            private static MessageKey _SessionController_CannotStartNewSessionException =
                new MessageKey(ResourceManager, "SessionController_CannotStartNewSessionException", 1120020);
            private static MessageKey _SessionController_CannotUnlockSessionException =
                new MessageKey(ResourceManager, "SessionController_CannotUnlockSessionException", 1120021);
            private static MessageKey _SessionController_NoActiveSessionException =
                new MessageKey(ResourceManager, "SessionController_NoActiveSessionException", 1120022);
            private static MessageKey _TimeoutTimer_TimerAlreadyStartedException =
                new MessageKey(ResourceManager, "TimeoutTimer_TimerAlreadyStartedException", 1120023);
            private static MessageKey _TimeoutTimer_TimerNotStartedException =
                new MessageKey(ResourceManager, "TimeoutTimer_TimerNotStartedException", 1120024);
            private static MessageKey _TransferObjectBase_CreateReferenceValidatorFailed =
                new MessageKey(ResourceManager, "TransferObjectBase_CreateReferenceValidatorFailed", 1120042);
            private static MessageKey _User_NoRolesAreDefinedException =
                new MessageKey(ResourceManager, "User_NoRolesAreDefinedException", 1120025);
            private static MessageKey _ValidationBase_NoMessageForValidationKeyFoundException =
                new MessageKey(ResourceManager, "ValidationBase_NoMessageForValidationKeyFoundException", 1120026);
            private static MessageKey _XmlSignatureService_InvalidXmlDocumentNoRootElementFound =
                new MessageKey(ResourceManager, "XmlSignatureService_InvalidXmlDocumentNoRootElementFound", 1120043);

            #endregion

            #region Properties

            /// <summary>
            ///   Gets message info for exception message 'AsyncServiceBase_HandleAlreadyInUseArgumentException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey AsyncServiceBase_HandleAlreadyInUseArgumentException
            {
                get { return _AsyncServiceBase_HandleAlreadyInUseArgumentException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException
            {
                get { return _AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException
            {
                get { return _AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'AuthenticationFailedResponse_InvalidAccessToUserPropertyException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey AuthenticationFailedResponse_InvalidAccessToUserPropertyException
            {
                get { return _AuthenticationFailedResponse_InvalidAccessToUserPropertyException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_
            {
                get { return _ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception
            {
                get { return _CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception
            {
                get { return _CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception
            {
                get { return _CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception
            {
                get { return _CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception
            {
                get { return _CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_NoString_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_NoString_Exception
            {
                get { return _CloneBase_CloneByReflection_NoString_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneByReflection_StackCloneNotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneByReflection_StackCloneNotSupported_Exception
            {
                get { return _CloneBase_CloneByReflection_StackCloneNotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception
            {
                get { return _CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception
            {
                get { return _CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception
            {
                get { return _CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception
            {
                get { return _CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_ExpectedEnumerable_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_ExpectedEnumerable_Exception
            {
                get { return _CloneBase_CloneList_ExpectedEnumerable_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_ExpectedIList_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_ExpectedIList_Exception
            {
                get { return _CloneBase_CloneList_ExpectedIList_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_ExpectedThatValueIsWritable_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_ExpectedThatValueIsWritable_Exception
            {
                get { return _CloneBase_CloneList_ExpectedThatValueIsWritable_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_ObjectNotAnArray' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_ObjectNotAnArray
            {
                get { return _CloneBase_CloneList_ObjectNotAnArray; }
            }

            /// <summary>
            ///   Gets message info for exception message 'CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception
            {
                get { return _CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception; }
            }

            /// <summary>
            ///   Gets message info for exception message 'InnerListIsNotGenericListException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey InnerListIsNotGenericListException
            {
                get { return _InnerListIsNotGenericListException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'ObjectModelBase_ICollectionTypeNotComparedException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey ObjectModelBase_ICollectionTypeNotComparedException
            {
                get { return _ObjectModelBase_ICollectionTypeNotComparedException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'ObjectModelBase_NonBooleanTokenFoundException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey ObjectModelBase_NonBooleanTokenFoundException
            {
                get { return _ObjectModelBase_NonBooleanTokenFoundException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'ObjectModelBase_NonNumericalTokenFoundException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey ObjectModelBase_NonNumericalTokenFoundException
            {
                get { return _ObjectModelBase_NonNumericalTokenFoundException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'PropertyHelper_InvalidPropertyExpressionException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey PropertyHelper_InvalidPropertyExpressionException
            {
                get { return _PropertyHelper_InvalidPropertyExpressionException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'PropertyIsNotDefinedOnTypeException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey PropertyIsNotDefinedOnTypeException
            {
                get { return _PropertyIsNotDefinedOnTypeException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraArgumentException_CompleteFormat' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraArgumentException_CompleteFormat
            {
                get { return _RalsatraArgumentException_CompleteFormat; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraArgumentException_ParameterFormat' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraArgumentException_ParameterFormat
            {
                get { return _RalsatraArgumentException_ParameterFormat; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraObservableCollection_PropertyDoesNotExistException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraObservableCollection_PropertyDoesNotExistException
            {
                get { return _RalsatraObservableCollection_PropertyDoesNotExistException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraObservableCollection_WrongTypeArgumentException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraObservableCollection_WrongTypeArgumentException
            {
                get { return _RalsatraObservableCollection_WrongTypeArgumentException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraObservableList_InvalidPropertyNameException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraObservableList_InvalidPropertyNameException
            {
                get { return _RalsatraObservableList_InvalidPropertyNameException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException
            {
                get { return _RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RalsatraObservableTransactionalList_CalledEndTransactionTwiceException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RalsatraObservableTransactionalList_CalledEndTransactionTwiceException
            {
                get { return _RalsatraObservableTransactionalList_CalledEndTransactionTwiceException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RemoteStateMonitorController_AddEventReturnedNull' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RemoteStateMonitorController_AddEventReturnedNull
            {
                get { return _RemoteStateMonitorController_AddEventReturnedNull; }
            }

            /// <summary>
            ///   Gets message info for exception message 'RemoteStateMonitorController_StartRunReturnedNull' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey RemoteStateMonitorController_StartRunReturnedNull
            {
                get { return _RemoteStateMonitorController_StartRunReturnedNull; }
            }

            /// <summary>
            ///   Gets message info for exception message 'ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed
            {
                get { return _ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed; }
            }

            /// <summary>
            ///   Gets message info for exception message 'SessionController_CannotCheckRightsException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey SessionController_CannotCheckRightsException
            {
                get { return _SessionController_CannotCheckRightsException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'SessionController_CannotEndSessionException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey SessionController_CannotEndSessionException
            {
                get { return _SessionController_CannotEndSessionException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'SessionController_CannotStartNewSessionException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey SessionController_CannotStartNewSessionException
            {
                get { return _SessionController_CannotStartNewSessionException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'SessionController_CannotUnlockSessionException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey SessionController_CannotUnlockSessionException
            {
                get { return _SessionController_CannotUnlockSessionException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'SessionController_NoActiveSessionException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey SessionController_NoActiveSessionException
            {
                get { return _SessionController_NoActiveSessionException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'TimeoutTimer_TimerAlreadyStartedException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey TimeoutTimer_TimerAlreadyStartedException
            {
                get { return _TimeoutTimer_TimerAlreadyStartedException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'TimeoutTimer_TimerNotStartedException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey TimeoutTimer_TimerNotStartedException
            {
                get { return _TimeoutTimer_TimerNotStartedException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'TransferObjectBase_CreateReferenceValidatorFailed' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey TransferObjectBase_CreateReferenceValidatorFailed
            {
                get { return _TransferObjectBase_CreateReferenceValidatorFailed; }
            }

            /// <summary>
            ///   Gets message info for exception message 'User_NoRolesAreDefinedException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey User_NoRolesAreDefinedException
            {
                get { return _User_NoRolesAreDefinedException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'ValidationBase_NoMessageForValidationKeyFoundException' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey ValidationBase_NoMessageForValidationKeyFoundException
            {
                get { return _ValidationBase_NoMessageForValidationKeyFoundException; }
            }

            /// <summary>
            ///   Gets message info for exception message 'XmlSignatureService_InvalidXmlDocumentNoRootElementFound' in Collective 'TechnicalMessages'.<br />
            /// </summary>
            public static MessageKey XmlSignatureService_InvalidXmlDocumentNoRootElementFound
            {
                get { return _XmlSignatureService_InvalidXmlDocumentNoRootElementFound; }
            }

            #endregion
        }

        #endregion

        #region Nested Class: ResourceNames

        /// <summary>
        ///   message/resourcename constants for TechnicalMessages (CollectiveMessages).
        /// </summary>
        public class ResourceNames
        {
            #region Constants

            public const string AsyncServiceBase_HandleAlreadyInUseArgumentException = "AsyncServiceBase_HandleAlreadyInUseArgumentException";
            public const string AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException = "AsyncServiceCompletedEventArgs_InvalidOperationDueToCancelException";
            public const string AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException = "AsyncServiceCompletedEventArgs_InvalidOperationDueToErrorException";
            public const string AuthenticationFailedResponse_InvalidAccessToUserPropertyException = "AuthenticationFailedResponse_InvalidAccessToUserPropertyException";
            public const string ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_ = "ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_";
            public const string CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception = "CloneBase_CloneByReflection_CloningOfQueue_NotSupported_Exception";
            public const string CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception = "CloneBase_CloneByReflection_CloningProperty_IsNotSupported_Exception";
            public const string CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception = "CloneBase_CloneByReflection_CloningPropertyType_NotSupported_Exception";
            public const string CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception = "CloneBase_CloneByReflection_CloningPropertyType_UnknownInterface_NotSupported_Exception";
            public const string CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception = "CloneBase_CloneByReflection_CloningViaICloneable_NotSupported_Exception";
            public const string CloneBase_CloneByReflection_NoString_Exception = "CloneBase_CloneByReflection_NoString_Exception";
            public const string CloneBase_CloneByReflection_StackCloneNotSupported_Exception = "CloneBase_CloneByReflection_StackCloneNotSupported_Exception";
            public const string CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception = "CloneBase_CloneDictionary_ExpectedImplementationOfIDictionary_Exception";
            public const string CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception = "CloneBase_CloneDictionary_ValueShouldNotBeNull_Exception";
            public const string CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception = "CloneBase_CloneList_CloningGenericCollection_NotSupported_Exception";
            public const string CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception = "CloneBase_CloneList_CloningOfVariousGenericCollectionTypes_NotSupported_Exception";
            public const string CloneBase_CloneList_ExpectedEnumerable_Exception = "CloneBase_CloneList_ExpectedEnumerable_Exception";
            public const string CloneBase_CloneList_ExpectedIList_Exception = "CloneBase_CloneList_ExpectedIList_Exception";
            public const string CloneBase_CloneList_ExpectedThatValueIsWritable_Exception = "CloneBase_CloneList_ExpectedThatValueIsWritable_Exception";
            public const string CloneBase_CloneList_ObjectNotAnArray = "CloneBase_CloneList_ObjectNotAnArray";
            public const string CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception = "CloneBase_CloneList_UnkownType_ShouldNeverHappen_Exception";
            public const string InnerListIsNotGenericListException = "InnerListIsNotGenericListException";
            public const string ObjectModelBase_ICollectionTypeNotComparedException = "ObjectModelBase_ICollectionTypeNotComparedException";
            public const string ObjectModelBase_NonBooleanTokenFoundException = "ObjectModelBase_NonBooleanTokenFoundException";
            public const string ObjectModelBase_NonNumericalTokenFoundException = "ObjectModelBase_NonNumericalTokenFoundException";
            public const string PropertyHelper_InvalidPropertyExpressionException = "PropertyHelper_InvalidPropertyExpressionException";
            public const string PropertyIsNotDefinedOnTypeException = "PropertyIsNotDefinedOnTypeException";
            public const string RalsatraArgumentException_CompleteFormat = "RalsatraArgumentException_CompleteFormat";
            public const string RalsatraArgumentException_ParameterFormat = "RalsatraArgumentException_ParameterFormat";
            public const string RalsatraObservableCollection_PropertyDoesNotExistException = "RalsatraObservableCollection_PropertyDoesNotExistException";
            public const string RalsatraObservableCollection_WrongTypeArgumentException = "RalsatraObservableCollection_WrongTypeArgumentException";
            public const string RalsatraObservableList_InvalidPropertyNameException = "RalsatraObservableList_InvalidPropertyNameException";
            public const string RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException = "RalsatraObservableTransactionalList_CalledBeginTransactionTwiceException";
            public const string RalsatraObservableTransactionalList_CalledEndTransactionTwiceException = "RalsatraObservableTransactionalList_CalledEndTransactionTwiceException";
            public const string RemoteStateMonitorController_AddEventReturnedNull = "RemoteStateMonitorController_AddEventReturnedNull";
            public const string RemoteStateMonitorController_StartRunReturnedNull = "RemoteStateMonitorController_StartRunReturnedNull";
            public const string ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed = "ServiceUserAuthenticationService_RALSATRAServiceUserAuthenticationFailed";
            public const string SessionController_CannotCheckRightsException = "SessionController_CannotCheckRightsException";
            public const string SessionController_CannotEndSessionException = "SessionController_CannotEndSessionException";
            public const string SessionController_CannotStartNewSessionException = "SessionController_CannotStartNewSessionException";
            public const string SessionController_CannotUnlockSessionException = "SessionController_CannotUnlockSessionException";
            public const string SessionController_NoActiveSessionException = "SessionController_NoActiveSessionException";
            public const string TimeoutTimer_TimerAlreadyStartedException = "TimeoutTimer_TimerAlreadyStartedException";
            public const string TimeoutTimer_TimerNotStartedException = "TimeoutTimer_TimerNotStartedException";
            public const string TransferObjectBase_CreateReferenceValidatorFailed = "TransferObjectBase_CreateReferenceValidatorFailed";
            public const string User_NoRolesAreDefinedException = "User_NoRolesAreDefinedException";
            public const string ValidationBase_NoMessageForValidationKeyFoundException = "ValidationBase_NoMessageForValidationKeyFoundException";
            public const string XmlSignatureService_InvalidXmlDocumentNoRootElementFound = "XmlSignatureService_InvalidXmlDocumentNoRootElementFound";

            #endregion
        }

        #endregion
    }
}

#pragma warning restore 1591
