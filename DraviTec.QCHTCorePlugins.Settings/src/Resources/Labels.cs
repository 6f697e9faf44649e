/*
 * Exposes the settings plug-in's localized label strings as static properties. On first use, a
 * single ResourceManager is created under a lock, and that manager is shared by every property.
 * Each label property looks up its own key through that manager, using whatever Culture holds at
 * the moment of the call, so changing Culture affects the next lookup on any thread. No call has
 * to come first: Culture may stay null, and ResourceManager then falls back to the current UI
 * culture. Callers such as the settings wizard read these properties when they need text, for
 * example a page's display name or a dialog title.
 */
namespace DraviTec.QCHTCorePlugins.Settings.Resources
{
    /// <summary>
    /// A strongly-typed resource class containing the label strings of the settings plug-in.
    /// </summary>
    public class Labels
    {
        /// <summary>
        /// Stays null until the first get of ResourceManager, then is assigned once under the lock
        /// and never replaced.
        /// </summary>
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// Created lazily by InternalSyncObject; ResourceManager locks on it while creating the
        /// manager.
        /// </summary>
        private static object _internalSyncObject;

        /// <summary>
        /// Null until a caller sets Culture, and every label getter passes this field straight to
        /// GetString.
        /// </summary>
        private static global::System.Globalization.CultureInfo _resourceCulture;

        /// <summary>
        /// Instances carry no state, since every member that reads or writes data is static.
        /// </summary>
        public Labels()
        {
        }

        /// <summary>
        /// Gets an identifier for thread syncronization.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                // Two threads can both see null here and both allocate an object, but only the
                // first CompareExchange stores its object.
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    // The exchange happens only while the field is still null, so a loser's new
                    // object is dropped and the winner's stays.
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                // The field is read again after the exchange, so both racing threads return the
                // same stored instance.
                return _internalSyncObject;
            }
        }

        /// <summary>
        /// Gets the <see cref="System.Resources.ResourceManager"/> to look up localized label strings with.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Once the manager exists, this unlocked check lets later calls skip the lock
                // entirely.
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    // Enter and Exit in try/finally act like a lock statement, so only one thread
                    // at a time can reach the creation below.
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        // Checked a second time because another thread may have created the
                        // manager while this one waited at Enter. Without this check, a second
                        // manager would overwrite the first.
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            // The base name must match the embedded resource name in this
                            // assembly. The constructor does not check this; with a wrong name,
                            // the first GetString call throws MissingManifestResourceException
                            // instead.
                            System.Threading.Interlocked.Exchange(ref _resourceManager,
                                new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Settings.Resources.Labels", typeof(Labels).Assembly));
                        }
                    }
                    finally
                    {
                        // Runs even if creating the manager throws. The field then stays null, and
                        // the next get tries again.
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                // Returns the single shared manager.
                return _resourceManager;
            }
        }

        /// <summary>
        /// Gets or sets the culture used for the label look-ups.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture
        {
            // Returns null until a caller sets a culture.
            get
            {
                return _resourceCulture;
            }
            // Takes any value, including null, without checks. Because the field is static, the
            // value holds for every caller on every thread.
            set
            {
                _resourceCulture = value;
            }
        }

        /// <summary>
        /// Every label property follows the same pattern: it looks up the key spelled like the
        /// property name, with the current Culture. GetString returns null when the key is missing
        /// from the resources, and the getter passes that null on.
        /// </summary>
        public static string Configuration_Settings_Advanced_Auto
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_Auto", _resourceCulture);
            }
        }

        /// <summary>
        /// Each get looks the key up again rather than caching it, so a Culture change shows up on
        /// the next read.
        /// </summary>
        public static string Configuration_Settings_Advanced_ConnectionCheckTest_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_ConnectionCheckTest_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_CyclePipettorHeadTest_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_CyclePipettorHeadTest_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_LossOfStepsTest_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_LossOfStepsTest_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_Manual
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_Manual", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_MaxNumberOfOperationBetweenPinchValveServices_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_MaxNumberOfOperationBetweenPinchValveServices_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_MaxNumberOfOperationsBetweenPipettorHeadServices_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_MaxNumberOfOperationsBetweenPipettorHeadServices_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_MaxTimeBetweenHEPAFilterServices_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_MaxTimeBetweenHEPAFilterServices_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_MaxTimeBetweenPinchValveServices_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_MaxTimeBetweenPinchValveServices_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_MaxTimeBetweenPipettorHeadServices_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_MaxTimeBetweenPipettorHeadServices_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_MaxTimeBetweenVacuumFilterServices_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_MaxTimeBetweenVacuumFilterServices_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Read at the moment a caller asks for it. Text that a caller stores once does not follow
        /// later Culture changes.
        /// </summary>
        public static string Configuration_Settings_Advanced_StepLabel
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_StepLabel", _resourceCulture);
            }
        }

        public static string Configuration_Settings_Advanced_Title
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_Advanced_Title", _resourceCulture);
            }
        }

        /// <summary>
        /// The GlobalSettings group holds the labels of the global settings page.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_BarcodePrinter_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_BarcodePrinter_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_BarcodeType_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_BarcodeType_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Keys ending in _chk, like this one, are looked up exactly as spelled, the same as the
        /// _lbl keys.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_ConfirmCleaningAfterRun_chk
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ConfirmCleaningAfterRun_chk", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_ConfirmCleaningBeforeShutdown_chk
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ConfirmCleaningBeforeShutdown_chk", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_DeactivateUserControl_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_DeactivateUserControl_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_DecontaminationTime_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_DecontaminationTime_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_EnabledNotifications_chk
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_EnabledNotifications_chk", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_EncryptionFormat_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_EncryptionFormat_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_PasswordPolicy_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_PasswordPolicy_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_Port_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_Port_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_ProxyPassword_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyPassword_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_ProxyServerAddress_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyServerAddress_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_ProxyServerRequiresAuthentication_chk
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyServerRequiresAuthentication_chk", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_ProxyServerSettings_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyServerSettings_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_ProxyUser_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyUser_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Holds only the label text for the field; no setting value is read here.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_SMTPPassword_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SMTPPassword_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_SMTPServerAddress_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SMTPServerAddress_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_SMTPUser_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SMTPUser_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// This key has no suffix, but it is looked up the same way as the _lbl keys.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_StandardExportPath
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_StandardExportPath", _resourceCulture);
            }
        }

        /// <summary>
        /// The GlobalSettingViewModel constructor assigns this to the page's DisplayName once. A
        /// Culture change after the page is built does not update that name.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_Step_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_Step_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_SupportPackage_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SupportPackage_lbl", _resourceCulture);
            }
        }

        public static string Configuration_Settings_GlobalSettings_UVLampCleaningDuration_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_UVLampCleaningDuration_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// ResourceManager compares keys case-sensitively by default, so this lowercase part of the
        /// key must match the resource entry exactly.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_attempts_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_attempts_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Same case-sensitive lookup as above, with a lowercase part in the key.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_disable_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_disable_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Same case-sensitive lookup as above, with a lowercase part in the key.
        /// </summary>
        public static string Configuration_Settings_GlobalSettings_none_lbl
        {
            get
            {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_none_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// SettingsWizardViewModel passes this as the title of the information dialog. That dialog
        /// appears when the support package export path is flagged as not existing.
        /// </summary>
        public static string Information_lbl
        {
            get
            {
                return ResourceManager.GetString("Information_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Uses a Settings_ prefix instead of Configuration_Settings_. The key still has to match
        /// the resource entry exactly.
        /// </summary>
        public static string Settings_DeactivateUserAccount_hdr
        {
            get
            {
                return ResourceManager.GetString("Settings_DeactivateUserAccount_hdr", _resourceCulture);
            }
        }
    }
}
