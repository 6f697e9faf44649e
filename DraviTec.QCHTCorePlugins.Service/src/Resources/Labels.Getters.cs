/*
 * Exposes localized label texts as static string properties, each resolved by name through the
 * shared ResourceManager with the class's culture setting. None of the getters caches its value,
 * so every read is a fresh lookup, and changing Labels.Culture affects every later read. Each
 * result comes back unchanged: no formatting or argument substitution happens here. Most keys come
 * in Header and Body pairs that share a prefix, and each key of a pair is looked up on its own.
 */
namespace DraviTec.QCHTCorePlugins.Service.Resources {
    
    /// <summary>
    ///   The string getters of the Labels resource class that the pages read and no other piece declares.
    /// </summary>
    public partial class Labels {
        
        /// <summary>
        /// The first read of any getter here creates the ResourceManager through the lazy property,
        /// so that first read carries the construction cost.
        /// </summary>
        public static string Advanced_ViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("Advanced_ViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal key must match the resource entry exactly. Lookup is case-sensitive while
        /// the manager's IgnoreCase stays at its default of false.
        /// </summary>
        public static string ApplicationNameSyringe {
            get {
                return ResourceManager.GetString("ApplicationNameSyringe", _resourceCulture);
            }
        }
        
        /// <summary>
        /// With _resourceCulture left null, GetString uses the calling thread's CurrentUICulture at
        /// the moment of the call. Two threads with different UI cultures can therefore read
        /// different text from this same getter.
        /// </summary>
        public static string CheckVacuumPressure_SaveResult {
            get {
                return ResourceManager.GetString("CheckVacuumPressure_SaveResult", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup falls back along the culture's parents. For example, with culture de-CH and this
        /// key present only in de and the neutral resources, the de text is returned.
        /// </summary>
        public static string CheckVacuumPressure_StepLabel {
            get {
                return ResourceManager.GetString("CheckVacuumPressure_StepLabel", _resourceCulture);
            }
        }
        
        /// <summary>
        /// If no culture in the fallback chain, including the neutral resources, holds this key,
        /// GetString returns null rather than throwing, and a caller gets null text.
        /// </summary>
        public static string CheckVacuumStep_Initial_Body {
            get {
                return ResourceManager.GetString("CheckVacuumStep_Initial_Body", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key literal are independent. Renaming the property alone keeps
        /// the same lookup, while changing the literal needs a matching entry in the resources.
        /// </summary>
        public static string CheckVacuum_InitialState_Header {
            get {
                return ResourceManager.GetString("CheckVacuum_InitialState_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// A caller that copied an earlier result, for example into a display name, keeps the old
        /// text after Labels.Culture changes; only later reads see the new culture.
        /// </summary>
        public static string Cleaning_Procedure_ViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString("Cleaning_Procedure_ViewModel_DisplayName_lbl", _resourceCulture);
            }
        }
        
        /// <summary>
        /// If the entry under this key holds a non-string value, GetString throws
        /// InvalidOperationException instead of returning text.
        /// </summary>
        public static string DailyCleaningProcedure_Test_lbl {
            get {
                return ResourceManager.GetString("DailyCleaningProcedure_Test_lbl", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Header and body are separate lookups. A culture that translates only one of them lets
        /// the other fall back on its own, so the pair can appear in two languages.
        /// </summary>
        public static string DailyCleaning_ConnectionFailedTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_ConnectionFailedTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_ConnectionFailedTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_ConnectionFailedTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Static and stateless, so it can be read before any page or view model exists, and from
        /// any thread, since ResourceManager lookups are thread-safe.
        /// </summary>
        public static string DailyCleaning_CoveringUnusedTipsTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_CoveringUnusedTipsTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_CoveringUnusedTipsTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_CoveringUnusedTipsTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the stored text as is; a caller that needs values inserted has to format the
        /// result itself.
        /// </summary>
        public static string DailyCleaning_FinishedTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_FinishedTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_FinishedTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_FinishedTemplate_Header", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_FlushingLinesTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_FlushingLinesTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_FlushingLinesTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_FlushingLinesTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Read through the same shared manager as every other getter, so all labels come from the
        /// one resource set named in the ResourceManager piece.
        /// </summary>
        public static string DailyCleaning_Initial_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_Initial_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_Initial_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_Initial_Header", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_InstrumentNotConnectedTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_InstrumentNotConnectedTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_InstrumentNotConnectedTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_InstrumentNotConnectedTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// If the assembly contains no usable resource set at all for the chain, not even neutral,
        /// GetString throws MissingManifestResourceException rather than returning null.
        /// </summary>
        public static string DailyCleaning_PouringWaterTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_PouringWaterTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_PouringWaterTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_PouringWaterTemplate_Header", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_RemovingUsedReagentsTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_RemovingUsedReagentsTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_RemovingUsedReagentsTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_RemovingUsedReagentsTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Passing _resourceCulture explicitly means a value set through Labels.Culture overrides
        /// the thread's UI culture for this lookup as well.
        /// </summary>
        public static string DailyCleaning_Stop_msg {
            get {
                return ResourceManager.GetString("DailyCleaning_Stop_msg", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_StoppedTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_StoppedTemplate_Header", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_VacuumFailure_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_VacuumFailure_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_VacuumFailure_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_VacuumFailure_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is the property name character for character, so a search for the key string
        /// finds both the getter and the resource entry.
        /// </summary>
        public static string DailyCleaning_WaitingTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_WaitingTemplate_Header", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_WipingExcessLiquidTemplate_Body {
            get {
                return ResourceManager.GetString("DailyCleaning_WipingExcessLiquidTemplate_Body", _resourceCulture);
            }
        }
        
        public static string DailyCleaning_WipingExcessLiquidTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_WipingExcessLiquidTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Each call repeats the lookup. The manager caches loaded resource sets, so repeated reads
        /// avoid reloading the resource files.
        /// </summary>
        public static string DailyCleaning_WipingWasteChamberTemplate_Header {
            get {
                return ResourceManager.GetString("DailyCleaning_WipingWasteChamberTemplate_Header", _resourceCulture);
            }
        }
        
        public static string EmptyWasteBottle_Step_lbl {
            get {
                return ResourceManager.GetString("EmptyWasteBottle_Step_lbl", _resourceCulture);
            }
        }
        
        /// <summary>
        /// HEPAFilter keys follow the same pattern as the other groups: one getter per resource
        /// entry and no shared state besides the manager and culture.
        /// </summary>
        public static string HEPAFilter_Finished_Body {
            get {
                return ResourceManager.GetString("HEPAFilter_Finished_Body", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_Finished_Header {
            get {
                return ResourceManager.GetString("HEPAFilter_Finished_Header", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_InitialState_Body {
            get {
                return ResourceManager.GetString("HEPAFilter_InitialState_Body", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_InitialState_Header {
            get {
                return ResourceManager.GetString("HEPAFilter_InitialState_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns null for a missing key in the current culture chain, so a binding to this text
        /// shows empty rather than failing.
        /// </summary>
        public static string HEPAFilter_InstrumentConnected_Body {
            get {
                return ResourceManager.GetString("HEPAFilter_InstrumentConnected_Body", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_InstrumentConnected_Header {
            get {
                return ResourceManager.GetString("HEPAFilter_InstrumentConnected_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in HeaderText rather than Header; lookup uses the literal exactly as
        /// written, not a pattern.
        /// </summary>
        public static string HEPAFilter_InstrumentDisconnectError_HeaderText {
            get {
                return ResourceManager.GetString("HEPAFilter_InstrumentDisconnectError_HeaderText", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_ReplacingHEPAFilter_Body {
            get {
                return ResourceManager.GetString("HEPAFilter_ReplacingHEPAFilter_Body", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_ReplacingHEPAFilter_Header {
            get {
                return ResourceManager.GetString("HEPAFilter_ReplacingHEPAFilter_Header", _resourceCulture);
            }
        }
        
        public static string HEPAFilter_Stopped_Header {
            get {
                return ResourceManager.GetString("HEPAFilter_Stopped_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Finish variants are distinct keys, so the text shown for the finish step does not fall
        /// back to this one.
        /// </summary>
        public static string HomeOptoAlignment_CheckingSteps_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_CheckingSteps_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_CheckingSteps_Finish_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_CheckingSteps_Finish_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_CheckingSteps_Finish_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_CheckingSteps_Finish_Header", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_CheckingSteps_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_CheckingSteps_Header", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_CloseLidTemplate_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_CloseLidTemplate_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_CloseLidTemplate_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_CloseLidTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, it returns localized text for whatever culture the lookup
        /// resolves at the moment of the call, not at load time.
        /// </summary>
        public static string HomeOptoAlignment_ConnectionFailedTemplate_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_ConnectionFailedTemplate_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_ConnectionFailedTemplate_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_ConnectionFailedTemplate_Header", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_EmptyWorktable_State_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_EmptyWorktable_State_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_EmptyWorktable_State_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_EmptyWorktable_State_Header", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_Failed_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_Failed_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_Failed_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_Failed_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The culture is read at each call, so a UI that changes Labels.Culture while running sees
        /// new text on the next read of this property.
        /// </summary>
        public static string HomeOptoAlignment_InitialState_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_InitialState_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_InitialState_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_InitialState_Header", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_InstrumentNotConnected_Body_txt {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_InstrumentNotConnected_Body_txt", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_InstrumentNotConnected_Header_txt {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_InstrumentNotConnected_Header_txt", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The key names differ within this pair: the body uses LidOpenError, the header LidOpen,
        /// and each is looked up exactly as written.
        /// </summary>
        public static string HomeOptoAlignment_LidOpenError_Body {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_LidOpenError_Body", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_LidOpen_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_LidOpen_Header", _resourceCulture);
            }
        }
        
        public static string HomeOptoAlignment_StoppedTemplate_Header {
            get {
                return ResourceManager.GetString("HomeOptoAlignment_StoppedTemplate_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup is by name only; the order of the getters in this class has no effect on which
        /// text is returned.
        /// </summary>
        public static string Liquid_Level_Detection_StepName_lbl {
            get {
                return ResourceManager.GetString("Liquid_Level_Detection_StepName_lbl", _resourceCulture);
            }
        }
        
        public static string MenuItem_Service_Wizards_CleaningProcedure {
            get {
                return ResourceManager.GetString("MenuItem_Service_Wizards_CleaningProcedure", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The key contains digits, like any other name character, and must match the resource
        /// entry exactly.
        /// </summary>
        public static string StepLabelLM3050ReplaceVacuumFilter {
            get {
                return ResourceManager.GetString("StepLabelLM3050ReplaceVacuumFilter", _resourceCulture);
            }
        }
        
        /// <summary>
        /// The last of the getters; it shares the same manager and culture as all the others.
        /// </summary>
        public static string VacuumFilter_ViewModel_Name {
            get {
                return ResourceManager.GetString("VacuumFilter_ViewModel_Name", _resourceCulture);
            }
        }
    }
}
