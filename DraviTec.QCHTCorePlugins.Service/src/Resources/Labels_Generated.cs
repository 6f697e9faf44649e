/*
 * Exposes a fixed set of MessageKey values as read-only static properties of Labels.MessageKeys.
 * Each getter returns a static field as it stands, with no lookup, caching, formatting or
 * argument. Callers reach a key by property name, so that name is what other code depends on,
 * while the field behind it is private to this class. Properties are grouped by name prefix
 * (CheckVacuum, Liquid_Level_Detection, HEPAFilter, CleaningAfterRun, DailyCleaning, StepLoss,
 * HomeOptoAlignment), mostly as Header, Body and button sets for each state. No property has a
 * setter, so no caller can swap a key at run time.
 */
namespace DraviTec.QCHTCorePlugins.Service.Resources
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Provides access to internationalized string and message resources.
    /// </summary>
    public partial class Labels
    {
        #region Nested classes

        /// <summary>
        /// The MessageKeys container.
        /// </summary>
        public partial class MessageKeys
        {
            /// <summary>
            /// Gets the CheckVacuum_InitialState_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CheckVacuum_InitialState_Header
            {
                // Returns the backing static field directly, so every read yields whatever that
                // field holds at that moment; the value is a MessageKey instance rather than a
                // string. Renaming this property breaks every caller that refers to it, while the
                // field name can change without affecting callers.
                get { return JGDDFDELMFNGLEEABPNDDNDMECBICNDMDAIA; }
            }

            /// <summary>
            /// Gets the CheckVacuumStep_Initial_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CheckVacuumStep_Initial_Body
            {
                // The vacuum group uses three prefixes: CheckVacuum, CheckVacuumStep and
                // CheckVacuumPressure. A search for keys of this group has to cover all three
                // spellings.
                get { return DGPFLOLEAMMCFBMGNAAMDIAECNDFLOBCCKKA; }
            }

            /// <summary>
            /// Gets the CheckVacuumPressure_StepLabel text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CheckVacuumPressure_StepLabel
            {
                // Unlike the Header and Body keys around it, this key carries a StepLabel suffix,
                // so code that pairs keys by a Header/Body suffix will not pick it up.
                get { return CJJBLHMJLPDPKNDPKHDNBDJIMLAJHOMGHINH; }
            }

            /// <summary>
            /// Gets the CheckVacuumPressure_SaveResult text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CheckVacuumPressure_SaveResult
            {
                // Reads its own field and shares no state with the other vacuum keys, so changing
                // one of them leaves the others as they are.
                get { return BHDKNLMHPDOHANMFNAJNDNHNJJBKCBFNLPCE; }
            }

            /// <summary>
            /// Gets the DailyCleaningProcedure_Test_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaningProcedure_Test_lbl
            {
                // Sits apart from the DailyCleaning_ keys further down: its prefix is
                // DailyCleaningProcedure and it ends in _lbl, so a search on the DailyCleaning_
                // prefix does not match it.
                get { return IFBALNGCHLILGCDOHLLAILFMBOBLDKABMHPB; }
            }

            /// <summary>
            /// Gets the Advanced_ViewModel_DisplayName_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Advanced_ViewModel_DisplayName_lbl
            {
                // One of three keys in this class ending in ViewModel_DisplayName_lbl; the other
                // two are the LiquidLevel_Detection and Cleaning_Procedure variants. Each returns
                // a separate field.
                get { return FHOHIMDNCGHABICFKCMDEJJKOILPEIDHKKKE; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_StepName_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_StepName_lbl
            {
                // Starts a block of Liquid_Level_Detection keys whose suffixes mark the kind of
                // element: _lbl for labels and _btn for buttons.
                get { return PDKLJNOHDBMGKFAJFCGLBPOPELHJKDEMBHON; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_ReportedStatus_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_ReportedStatus_lbl
            {
                // Returns a fixed key, not a status value; any status shown with it comes from
                // elsewhere at run time.
                get { return KLOFDGHJAFMKNJEPFKDGNDDMPKHEPCHODKOP; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_Information_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_Information_lbl
            {
                // Plain field read with no side effects, so it can be called as often as needed,
                // for example on each UI refresh.
                get { return DNPBCDMBPNHINCBIJIKLCPAKPPPFPKKPACKN; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_Advice_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_Advice_lbl
            {
                // Separate from the Information key above, so advice and information text can be
                // localized independently.
                get { return IFEHIIEIPNDINAAICGCIMMAHBAGMMCMNOPOO; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_HeaderName_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_HeaderName_lbl
            {
                // The key name uses HeaderName rather than the Header suffix used in the
                // HEPAFilter and DailyCleaning groups.
                get { return GHJFIEFJOCDNHELPMGKAMBGPCBAMBLFFHKEC; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_Start_btn text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_Start_btn
            {
                // First of the _btn keys in this block. Start, Clear, EjectTip and HomeAllAxes are
                // the keys here with that suffix.
                get { return BOFJDBFFDGLMLINPCOGOKFMMKMADLCPAMKMH; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_Clear_btn text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_Clear_btn
            {
                // Returns the field directly. Two button keys with distinct property names can
                // still be read independently, since each has its own field.
                get { return NLBGGGEJDDNNHMMEJJJHPAEJBKMFLACLGPLL; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_EjectTip_btn text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_EjectTip_btn
            {
                // Button key in the _btn suffix set; reading it has no effect on any device or
                // state, as the getter only returns a field.
                get { return BNGOKKNGMDLPNNGKOOLJPJEHOHMIIJCABEBK; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_MoveToHome_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_MoveToHome_lbl
            {
                // Label key (_lbl suffix) for the move-to-home item, distinct from the
                // HomeAllAxes_btn key below.
                get { return KOBDPGGKKJCPAGCMPJFEPJBIHLJAGKBAIFIM; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_MoveFast_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_MoveFast_lbl
            {
                // Paired by name with MoveSlow_lbl below; the two keys are separate fields and are
                // not derived from one another.
                get { return EECGDOINHFPHPECICHPOIDCOOACEHMLKIFOI; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_MoveSlow_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_MoveSlow_lbl
            {
                // Counterpart of MoveFast_lbl; the property names differ only in the Fast/Slow
                // word.
                get { return BDGAGAFLFHCGBIBHOAHAKJFCIAOHOHKBDFBO; }
            }

            /// <summary>
            /// Gets the Liquid_Level_Detection_HomeAllAxes_btn text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Liquid_Level_Detection_HomeAllAxes_btn
            {
                // Last _btn key of the Liquid_Level_Detection block; the _lbl key below belongs to
                // a differently spelled prefix.
                get { return DKDKEGPDLBOBCDAGMBOHDDIPHANFIONDDOBP; }
            }

            /// <summary>
            /// Gets the LiquidLevel_Detection_ViewModel_DisplayName_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey LiquidLevel_Detection_ViewModel_DisplayName_lbl
            {
                // Spelled LiquidLevel_Detection, not Liquid_Level_Detection like the keys above,
                // so a search on either prefix alone finds only part of the liquid-level keys.
                get { return JOLGGJEEHPBBKBGJCBBALOGFDLNEFHCNBGLM; }
            }

            /// <summary>
            /// Gets the Cleaning_Procedure_ViewModel_DisplayName_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Cleaning_Procedure_ViewModel_DisplayName_lbl
            {
                // Uses the prefix Cleaning_Procedure with an underscore, unlike
                // DailyCleaningProcedure_Test_lbl and the DailyCleaning_ and CleaningAfterRun_
                // groups.
                get { return MDNCHHNJOCMBPPFEJPJNMBNPNENDLMKEPOJD; }
            }

            /// <summary>
            /// Gets the Maintenance_Vacuum_Filter_StepMarker_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Maintenance_Vacuum_Filter_StepMarker_lbl
            {
                // Returns the field directly. The key ends in StepMarker_lbl and fits none of the
                // larger prefix groups in this class.
                get { return EDADKJJJPKFCMJPOHPFLGPPEIIJFPKPEPABL; }
            }

            /// <summary>
            /// Gets the Empty_WasteBottle_Instruction_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Empty_WasteBottle_Instruction_lbl
            {
                // Spelled Empty_WasteBottle, while the next key is spelled EmptyWasteBottle, so
                // the two do not share a common prefix.
                get { return GMMGFGLNAECHCAJMLJCFEKJKAGMFDKABANIC; }
            }

            /// <summary>
            /// Gets the EmptyWasteBottle_Step_lbl text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey EmptyWasteBottle_Step_lbl
            {
                // Step label counterpart of the instruction key above, kept as its own field.
                get { return MGEMBHKINJDELMGEFLDOPBOCMPOFIFLFCGPD; }
            }

            /// <summary>
            /// Gets the HEPAFilter_Finished_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_Finished_Body
            {
                // Starts the HEPAFilter group, which mostly lists Body before Header for each
                // state. The order of properties here has no effect, since each getter stands
                // alone.
                get { return EHJMJALNLCAABEJFGKAGKMBKPNFJBKBFICGE; }
            }

            /// <summary>
            /// Gets the HEPAFilter_Finished_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_Finished_Header
            {
                // Header for the Finished state; it pairs with HEPAFilter_Finished_Body by the
                // shared Finished segment of the name.
                get { return POGLCCHAHPNCGJEMPBNAEDHIKNLEOLEEEPNI; }
            }

            /// <summary>
            /// Gets the HEPAFilter_InitialState_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_InitialState_Body
            {
                // InitialState is the state name in this group; the DailyCleaning and
                // CleaningAfterRun groups use Initial instead, and CheckVacuum also uses
                // InitialState.
                get { return AKKHMMGADBICJILAMPNKNOJCBFMMGELHEHEC; }
            }

            /// <summary>
            /// Gets the HEPAFilter_InitialState_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_InitialState_Header
            {
                // Header half of the InitialState pair; both keys are read-only and independent.
                get { return CIKPDICBPADJKCHGNCFGOMPKMMOBGHNPJPAF; }
            }

            /// <summary>
            /// Gets the HEPAFilter_InstrumentConnected_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_InstrumentConnected_Body
            {
                // Body for the InstrumentConnected state. It pairs with the header below through
                // the shared state segment, not through any link in code.
                get { return NHHIAIEHOBGNFKJEAKEDIHENGFHPGICMGHPI; }
            }

            /// <summary>
            /// Gets the HEPAFilter_InstrumentConnected_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_InstrumentConnected_Header
            {
                // Header partner of InstrumentConnected_Body.
                get { return MDJMKHFOIBPPIIPHLHCBJCEGALLGAHFJCDBK; }
            }

            /// <summary>
            /// Gets the HEPAFilter_InstrumentDisconnectError_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_InstrumentDisconnectError_Body
            {
                // Body for the disconnect error state. Its header partner is named with a
                // HeaderText suffix rather than Header.
                get { return IIKLBANECLFLAJMIKJANAOJLJADMNEJAJLFE; }
            }

            /// <summary>
            /// Gets the HEPAFilter_InstrumentDisconnectError_HeaderText text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_InstrumentDisconnectError_HeaderText
            {
                // The only key in this class ending in HeaderText. Code that builds or matches key
                // names by a _Header suffix must treat this one on its own.
                get { return EGBHMKOPKKKIOPLHBLCEBCFHKHMOLCFKALNC; }
            }

            /// <summary>
            /// Gets the HEPAFilter_ReplacingHEPAFilter_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_ReplacingHEPAFilter_Body
            {
                // The state segment ReplacingHEPAFilter repeats the group prefix. The full
                // property name is what callers use, so it must be written out exactly.
                get { return LOBJIDGAHFJILFKJEJEHNDHNFFPJHBMFMBLO; }
            }

            /// <summary>
            /// Gets the HEPAFilter_ReplacingHEPAFilter_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_ReplacingHEPAFilter_Header
            {
                // Header partner of ReplacingHEPAFilter_Body.
                get { return BMLLINFMIFPMCMNHFDHCNHNELBACONNABKFM; }
            }

            /// <summary>
            /// Gets the HEPAFilter_Stopped_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_Stopped_Body
            {
                // Body for the Stopped state. The CleaningAfterRun and DailyCleaning groups name
                // their stopped state StoppedTemplate instead.
                get { return JGHDNIPOJICFCIPDGNCOIJPHEGONNLKAAEEH; }
            }

            /// <summary>
            /// Gets the HEPAFilter_Stopped_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEPAFilter_Stopped_Header
            {
                // Last HEPAFilter key. Like the others, it returns its own static field with no
                // fallback to any other key.
                get { return HKGDNGADHOLPINPCFMOOEPCFAGEKJIPKCHPN; }
            }

            /// <summary>
            /// Gets the Page_DailyCleaning text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Page_DailyCleaning
            {
                // Page-level key. The Page_ prefix is shared only with Page_CleaningAfterRun
                // below.
                get { return HHHIJHDJHEOKJICHGEKMDFCCLDAFKMFKBODO; }
            }

            /// <summary>
            /// Gets the Page_CleaningAfterRun text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Page_CleaningAfterRun
            {
                // Second Page_ key; it is independent of the CleaningAfterRun_ keys that follow.
                get { return GFIEDNHFJJFLOFOKCLOOILPOBJGDMFOIMGKK; }
            }

            /// <summary>
            /// Gets the Reuse_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Reuse_CancelButton
            {
                // Reuse_ keys carry no procedure prefix, unlike the CancelButton keys inside each
                // template group, which are separate fields.
                get { return AKFMBHHCLOEKPBHKEJMCJKIHBDOFOKJDBJFO; }
            }

            /// <summary>
            /// Gets the Reuse_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Reuse_DoneButton
            {
                // Generic done-button key. CleaningAfterRun and DailyCleaning templates each have
                // their own DoneButton keys as well, so changing this one does not change those.
                get { return BDHEPMBFOLDIDLIBGEPMNAEHPIMBNBKHEBDK; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_CleaningWorkTableTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_CleaningWorkTableTemplate_Header
            {
                // Starts the CleaningAfterRun group. Most of its states come as Header, Body and
                // one or two button keys named Prefix_State_Part.
                get { return FIPGAAOOBOBENIJBPAOAMCDBFEPLOODEPIGH; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_CleaningWorkTableTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_CleaningWorkTableTemplate_Body
            {
                // Body key of the CleaningWorkTableTemplate state.
                get { return MHGBNJICCPFCDBDGPPJILHJMEBEFCJBPPLLD; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_CleaningWorkTableTemplate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_CleaningWorkTableTemplate_DoneButton
            {
                // Done button of CleaningWorkTableTemplate. Template button keys end in Button
                // without the _btn suffix used by the liquid-level keys.
                get { return NPJKLIGDMEGAEOFLILPMNOAOAINLENFLODLN; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_CleaningWorkTableTemplate_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_CleaningWorkTableTemplate_CancelButton
            {
                // Cancel button of CleaningWorkTableTemplate. This state has both Done and Cancel
                // keys, where FinishedTemplate has a Restart key instead.
                get { return KFCDCNIFIOEAIAGHAMMIDFCPICHFNJHHPAAB; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_FinishedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_FinishedTemplate_Header
            {
                // Header for FinishedTemplate. This state's only button key is RestartButton.
                get { return CIKFNLHKKIAIOCNBOGFHDFGKGOIMJAPOKFFH; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_FinishedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_FinishedTemplate_Body
            {
                // Body of FinishedTemplate.
                get { return EHOPIAAEIIAAPKJCCPOGADIHKDLHBGGHHBPN; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_FinishedTemplate_RestartButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_FinishedTemplate_RestartButton
            {
                // Restart button of FinishedTemplate. StoppedTemplate has a key with the same
                // suffix, but it reads a different field.
                get { return DLAAPOEPOODHLKMJBEAMOLJPAAFPGLMAGCLG; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_Initial_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_Initial_Header
            {
                // Header for the Initial state, which has Header, Body and DoneButton keys but no
                // CancelButton key.
                get { return LGEOMMLOENBCMBDBFCGANLGECAAHFJGLCPBL; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_Initial_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_Initial_Body
            {
                // Body for the Initial state.
                get { return ANLCCOFDOEPEGPCBMMIPNJFCFLGJCMIBECAB; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_Initial_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_Initial_DoneButton
            {
                // DoneButton key of the Initial state. It is distinct from Reuse_DoneButton and
                // from the other DoneButton keys.
                get { return PMAMNGILIGIPJOIBELAMFGABHNMKLJMDHCEE; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_RemovingOutputPlate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_RemovingOutputPlate_Header
            {
                // Header for the RemovingOutputPlate state. Unlike most state names here, this one
                // has no Template suffix yet still comes with Done and Cancel keys.
                get { return JAEKINLADAFKPEMMEDLBMIGEGHJBNEAACOII; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_RemovingOutputPlate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_RemovingOutputPlate_Body
            {
                // Body for RemovingOutputPlate.
                get { return LMIKICNHCGLMNGEDALNFJFGONGMMPPKEJOED; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_RemovingOutputPlate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_RemovingOutputPlate_DoneButton
            {
                // Done button for RemovingOutputPlate.
                get { return NDHNJBAKKCAMPAFGPDFDLNGKDBKHMMGKFDPE; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_RemovingOutputPlate_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_RemovingOutputPlate_CancelButton
            {
                // Cancel button for RemovingOutputPlate.
                get { return NGKGACJNBFHJNGIJPBMOFKLECINHLFIAOEGC; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_StoppedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_StoppedTemplate_Header
            {
                // Header for StoppedTemplate in the CleaningAfterRun group.
                get { return FLDIDBNGGHCIKIJBHFDBNCHIOHCDEMGHCEEF; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_StoppedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_StoppedTemplate_Body
            {
                // Body for StoppedTemplate in the CleaningAfterRun group.
                get { return DIICFFGDPNFOBFJKPGLCLOBLHFKBFNJCNBIP; }
            }

            /// <summary>
            /// Gets the CleaningAfterRun_StoppedTemplate_RestartButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CleaningAfterRun_StoppedTemplate_RestartButton
            {
                // Last CleaningAfterRun key: the restart button shown with the stopped state.
                get { return NBPEEAKHKCNNBHDKNDGHJHDDOBHFIDJLJEHG; }
            }

            /// <summary>
            /// Gets the DailyCleaning_ConnectionFailedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_ConnectionFailedTemplate_Header
            {
                // Starts the DailyCleaning group. Its ConnectionFailedTemplate uses the same
                // layout as the StepLoss and HomeOptoAlignment connection-failed keys, but each
                // group reads its own fields.
                get { return IGINKJDEEPMFEDHGOOHFLIEBKHDNNCMCJGDK; }
            }

            /// <summary>
            /// Gets the DailyCleaning_ConnectionFailedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_ConnectionFailedTemplate_Body
            {
                // Body for the DailyCleaning connection failure.
                get { return KFKOJEMHGCEJMIFPEJOFAPCMJJNPNPLEPNAI; }
            }

            /// <summary>
            /// Gets the DailyCleaning_ConnectionFailedTemplate_RestartButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_ConnectionFailedTemplate_RestartButton
            {
                // Restart button for ConnectionFailedTemplate. StepLoss and HomeOptoAlignment
                // define no button key for their connection-failed state.
                get { return KDNCLNJJCJIHDDJLIPPPGAIPBMBDKNHFMEJJ; }
            }

            /// <summary>
            /// Gets the DailyCleaning_CoveringUnusedTipsTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_CoveringUnusedTipsTemplate_Header
            {
                // Header for CoveringUnusedTipsTemplate, a state with Header, Body, Done and
                // Cancel keys.
                get { return EMNFDDBKBGBIMANNKHJBKHJPOMJIKLMELHCN; }
            }

            /// <summary>
            /// Gets the DailyCleaning_CoveringUnusedTipsTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_CoveringUnusedTipsTemplate_Body
            {
                // Body for CoveringUnusedTipsTemplate.
                get { return PDBLFFDIJDFKJOCDNCJFKAFAADJHNMCNDICK; }
            }

            /// <summary>
            /// Gets the DailyCleaning_CoveringUnusedTipsTemplate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_CoveringUnusedTipsTemplate_DoneButton
            {
                // Done button for CoveringUnusedTipsTemplate.
                get { return FDJCPCJEMPECAHMEHOJKFBIAKDMCMCGKEKIN; }
            }

            /// <summary>
            /// Gets the DailyCleaning_CoveringUnusedTipsTemplate_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_CoveringUnusedTipsTemplate_CancelButton
            {
                // Cancel button for CoveringUnusedTipsTemplate.
                get { return CCANKHFEIBCNEIJHBIIGGCEPNGKKDLMABEAO; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FailureTemplate_RestartButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FailureTemplate_RestartButton
            {
                // The only key in this class under the FailureTemplate state name. It is a restart
                // button with no Header or Body key of that name.
                get { return PJOHOHDGMMMGKDLJDAEMFLJNIINAEDNGCNHA; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FinishedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FinishedTemplate_Header
            {
                // Header for the DailyCleaning FinishedTemplate; it is separate from the
                // CleaningAfterRun FinishedTemplate header.
                get { return ACBMFHJFKHMAFABFJAEMGMDEKIBMLGFAFKLH; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FinishedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FinishedTemplate_Body
            {
                // Body for the DailyCleaning FinishedTemplate.
                get { return OMCHAIKLEJJBHMPEIFINCOLLMFCIHHNGFNIK; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FinishedTemplate_RestartButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FinishedTemplate_RestartButton
            {
                // Restart button for the DailyCleaning FinishedTemplate.
                get { return NPFFPGOBFJNLPGPDKEFGPGLFMJMCBHJAJCEC; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FlushingLinesTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FlushingLinesTemplate_Header
            {
                // Header for FlushingLinesTemplate. Its button key is a StopButton rather than
                // Done or Cancel.
                get { return HJGBDMGEABDGHBONNHLDEDLNLJNKBIFIFOBJ; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FlushingLinesTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FlushingLinesTemplate_Body
            {
                // Body for FlushingLinesTemplate.
                get { return POFJFLIECEFBEKAOEBFALKLOKDALDMFLJHIG; }
            }

            /// <summary>
            /// Gets the DailyCleaning_FlushingLinesTemplate_StopButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_FlushingLinesTemplate_StopButton
            {
                // StopButton key. WaitingTemplate has another key with this suffix, and each reads
                // its own field.
                get { return ANMJNDENDMPIKHIMEMJPFAACHLJCFHMKGLPP; }
            }

            /// <summary>
            /// Gets the DailyCleaning_Initial_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_Initial_Header
            {
                // Header for the DailyCleaning Initial state.
                get { return OOPPGJBHBKLMNPOHDBOCEJHLMCBDBGPGPJIC; }
            }

            /// <summary>
            /// Gets the DailyCleaning_Initial_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_Initial_Body
            {
                // Body for the DailyCleaning Initial state.
                get { return OOLBIDJDIBCKGAHGNNMHNFHJPDJAACMLDPFA; }
            }

            /// <summary>
            /// Gets the DailyCleaning_Initial_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_Initial_DoneButton
            {
                // Done button for the Initial state. As in CleaningAfterRun, this state has no
                // CancelButton key.
                get { return EPFOKCMABPFIGHNCFKKEADEPHELMNGPLAFDN; }
            }

            /// <summary>
            /// Gets the DailyCleaning_InstrumentNotConnectedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_InstrumentNotConnectedTemplate_Header
            {
                // Header for InstrumentNotConnectedTemplate. This state has Header and Body keys
                // only, with no button key.
                get { return OAPKMENDEIEGMPDDJOAFJLKHHNKGPEICEJKA; }
            }

            /// <summary>
            /// Gets the DailyCleaning_InstrumentNotConnectedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_InstrumentNotConnectedTemplate_Body
            {
                // Body for InstrumentNotConnectedTemplate.
                get { return LJBBHNJMACMBMJPJDEHCIPJIKEJJCMMMACPM; }
            }

            /// <summary>
            /// Gets the DailyCleaning_PouringWaterTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_PouringWaterTemplate_Header
            {
                // Header for PouringWaterTemplate, which has Done and Cancel keys.
                get { return BGKMPCODCENDCKNFPOCGPHGOBAFCCOMANHKP; }
            }

            /// <summary>
            /// Gets the DailyCleaning_PouringWaterTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_PouringWaterTemplate_Body
            {
                // Body for PouringWaterTemplate.
                get { return BMAJDCAHAIJDJJPAKLEOEINJONFCAJFMCLHI; }
            }

            /// <summary>
            /// Gets the DailyCleaning_PouringWaterTemplate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_PouringWaterTemplate_DoneButton
            {
                // Done button for PouringWaterTemplate.
                get { return EODHMJJIKMFLBKFPJGMDADCJJPHNBKCMHHEM; }
            }

            /// <summary>
            /// Gets the DailyCleaning_PouringWaterTemplate_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_PouringWaterTemplate_CancelButton
            {
                // Cancel button for PouringWaterTemplate.
                get { return OCHACNJPKIMBJOMAGLIIBPPMGJNOOLANPAEM; }
            }

            /// <summary>
            /// Gets the DailyCleaning_RemovingUsedReagentsTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_RemovingUsedReagentsTemplate_Header
            {
                // Header for RemovingUsedReagentsTemplate, a four-key state like
                // PouringWaterTemplate.
                get { return LGMJJNANAFCPGCKEIIFLDDALDKADNBMMDPPN; }
            }

            /// <summary>
            /// Gets the DailyCleaning_RemovingUsedReagentsTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_RemovingUsedReagentsTemplate_Body
            {
                // Body for RemovingUsedReagentsTemplate.
                get { return HMEDLEJDDBBCBPHGLKBFHJECCDIAGDHOGBAM; }
            }

            /// <summary>
            /// Gets the DailyCleaning_RemovingUsedReagentsTemplate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_RemovingUsedReagentsTemplate_DoneButton
            {
                // Done button for RemovingUsedReagentsTemplate.
                get { return EJOPNKNICCGABGFCJNPKOKJLGNLHGEAEPLID; }
            }

            /// <summary>
            /// Gets the DailyCleaning_RemovingUsedReagentsTemplate_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_RemovingUsedReagentsTemplate_CancelButton
            {
                // Cancel button for RemovingUsedReagentsTemplate.
                get { return GHPIHOJKPLMOJMIGCHADNPDJEOPIANFCIBGF; }
            }

            /// <summary>
            /// Gets the DailyCleaning_Stop_msg text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_Stop_msg
            {
                // Ends in _msg and follows neither the Template nor the Header/Body pattern. It is
                // separate from the StoppedTemplate keys below.
                get { return JKECODPMCHDEDEBFIHJKGBPDMPJPNPDEHKHL; }
            }

            /// <summary>
            /// Gets the DailyCleaning_StoppedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_StoppedTemplate_Header
            {
                // Header for the DailyCleaning StoppedTemplate. This state has no RestartButton
                // key here, unlike CleaningAfterRun.
                get { return HHIMABPCDFIECPEIANMCFBFLKKFEOBBKAEDB; }
            }

            /// <summary>
            /// Gets the DailyCleaning_StoppedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_StoppedTemplate_Body
            {
                // Body for the DailyCleaning StoppedTemplate.
                get { return AHEJCAACEAJJKGHKLCDNHNPMOBDPPFBNELGD; }
            }

            /// <summary>
            /// Gets the DailyCleaning_VacuumFailure_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_VacuumFailure_Header
            {
                // VacuumFailure has no Template suffix; a search on the Template naming alone
                // misses this pair.
                get { return CMFNCLMCMDHEAOHGMOKAFEFOIGDLFNOJPLKL; }
            }

            /// <summary>
            /// Gets the DailyCleaning_VacuumFailure_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_VacuumFailure_Body
            {
                // Body for VacuumFailure.
                get { return LIIPPNLLDCKFCCACGAEINMGOJFCDDHNFDIHD; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WaitingTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WaitingTemplate_Header
            {
                // Header for WaitingTemplate, whose only button key is a StopButton.
                get { return NHCJIGGOMAJHNIDGBNJEJJOMEDEMLFEHFCKD; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WaitingTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WaitingTemplate_Body
            {
                // Body for WaitingTemplate.
                get { return IMJEHNCPFBIPBJNPIBKDCJBJIKJHDFKLJGOJ; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WaitingTemplate_StopButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WaitingTemplate_StopButton
            {
                // StopButton key for WaitingTemplate.
                get { return GBPHPCKLLGONKPPEJIOJDGKJKLHEFANKCBIH; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingExcessLiquidTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingExcessLiquidTemplate_Header
            {
                // Header for WipingExcessLiquidTemplate. This state has a DoneButton key but no
                // CancelButton key.
                get { return POKFOANEPMDEJFILFIJFOPFDFPGFOMBFOMCN; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingExcessLiquidTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingExcessLiquidTemplate_Body
            {
                // Body for WipingExcessLiquidTemplate.
                get { return IFONAFGOEKBOLJKJOECNIODCMPJHOKLOBMBL; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingExcessLiquidTemplate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingExcessLiquidTemplate_DoneButton
            {
                // Done button for WipingExcessLiquidTemplate.
                get { return OEKLNCCPPNOFGCBPMJPEGONDHKNFKPBGPCCM; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingWasteChamberTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingWasteChamberTemplate_Header
            {
                // Header for WipingWasteChamberTemplate, which has both Done and Cancel keys,
                // unlike the excess-liquid state above.
                get { return HHNLMEGOBEOBBAHLNEAJDMKKGOFIEMMEODJK; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingWasteChamberTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingWasteChamberTemplate_Body
            {
                // Body for WipingWasteChamberTemplate.
                get { return JHDOHOPIJBILDILEIEFKHFFHKACCJILIKFEF; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingWasteChamberTemplate_DoneButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingWasteChamberTemplate_DoneButton
            {
                // Done button for WipingWasteChamberTemplate.
                get { return NMCMGPAPNLPDHEMBLJFIKLMHCNKOKJLOFONK; }
            }

            /// <summary>
            /// Gets the DailyCleaning_WipingWasteChamberTemplate_CancelButton text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DailyCleaning_WipingWasteChamberTemplate_CancelButton
            {
                // Last DailyCleaning key, the cancel button for WipingWasteChamberTemplate.
                get { return LAGNMBLFFHLEKCKPLIDBDADIGBPBGLBHKBLF; }
            }

            /// <summary>
            /// Gets the StepLoss_Failed_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_Failed_Body
            {
                // Starts the StepLoss keys with Body before Header. Property order in this class
                // has no effect on behaviour.
                get { return LFNNBHNCMLPMHFOLGNIPJNBMBIIDLIFCANNI; }
            }

            /// <summary>
            /// Gets the StepLoss_Failed_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_Failed_Header
            {
                // Header for the StepLoss Failed state. HomeOptoAlignment has a Failed pair of its
                // own, read from different fields.
                get { return GJDILKBICEBPCOODGJPNANNOPOBINBJDMHHB; }
            }

            /// <summary>
            /// Gets the StepLoss_CheckingSteps_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_CheckingSteps_Body
            {
                // Body for CheckingSteps. Its Header key, StepLoss_CheckingSteps_Header, is
                // declared at the very end of this class.
                get { return OJKCAOKNHJKKEGBHKBIOPAJLFFAOCDPFOCOA; }
            }

            /// <summary>
            /// Gets the StepLoss_CheckingSteps_Finish_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_CheckingSteps_Finish_Header
            {
                // CheckingSteps_Finish keys nest a Finish segment under the state name. They are
                // plain properties, not a sub-group in code.
                get { return PHHNOFEOENIMMPCBBCGLKJONJPHEMDECLJLH; }
            }

            /// <summary>
            /// Gets the StepLoss_CheckingSteps_Finish_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_CheckingSteps_Finish_Body
            {
                // Body for CheckingSteps_Finish.
                get { return DEDFEOAKAOGNMEMFEOGGIJGLFNGAJADEMDLG; }
            }

            /// <summary>
            /// Gets the StepLoss_ConnectionFailedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_ConnectionFailedTemplate_Header
            {
                // Header for the StepLoss ConnectionFailedTemplate. Unlike DailyCleaning, this
                // state has no RestartButton key.
                get { return EEMGNFDBKAOBOMALJPGMMDGADHCNCCMFKNAJ; }
            }

            /// <summary>
            /// Gets the StepLoss_ConnectionFailedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_ConnectionFailedTemplate_Body
            {
                // Body for the StepLoss ConnectionFailedTemplate.
                get { return HEFDDIADLKJBOGGMANGIAGGIHHMAECONJKNA; }
            }

            /// <summary>
            /// Gets the StepLoss_EmptyWorktable_State_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_EmptyWorktable_State_Header
            {
                // EmptyWorktable_State has a State segment that no other group uses, apart from
                // the matching HomeOptoAlignment keys.
                get { return BMCDPJOIHLHDOGNBNKLBCHGENPDCKPBMHGMM; }
            }

            /// <summary>
            /// Gets the StepLoss_EmptyWorktable_State_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_EmptyWorktable_State_Body
            {
                // Body for EmptyWorktable_State.
                get { return EAECCJOALIAKPCAGEAMEGNJEDBKPLIIBKLPA; }
            }

            /// <summary>
            /// Gets the StepLoss_CloseLidTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_CloseLidTemplate_Header
            {
                // Header for CloseLidTemplate; HomeOptoAlignment declares a key with the same
                // state name that reads its own field.
                get { return MJCIBLPAHOAAABBHCFMKOAEMJKLCDAGNKIJL; }
            }

            /// <summary>
            /// Gets the StepLoss_CloseLidTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_CloseLidTemplate_Body
            {
                // Body for the StepLoss CloseLidTemplate, the last key of this group before the
                // HomeOptoAlignment keys.
                get { return MLKNLLJJHKGKOFOMHOKLLBKGPFFFCFAPEAFC; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_StoppedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_StoppedTemplate_Header
            {
                // Starts the HomeOptoAlignment keys. StoppedTemplate here has only a Header key.
                get { return OKPLMPCMKOJJOMCFDCLHCBAKKIFNHILBMGCL; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_InstrumentNotConnected_Header_txt text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_InstrumentNotConnected_Header_txt
            {
                // Ends in _Header_txt, a suffix no other key uses, so pairing by a plain _Header
                // suffix does not match it.
                get { return ALNGLGJDIIPJPILICOOLANMCLFKIGANCCGCL; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_InstrumentNotConnected_Body_txt text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_InstrumentNotConnected_Body_txt
            {
                // Body partner of the _Header_txt key, with the same _txt ending.
                get { return EKBEPDFIDDGIECMKEKPLLLDDEGKODANFDBBL; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_CheckingSteps_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_CheckingSteps_Header
            {
                // Header for the HomeOptoAlignment CheckingSteps state, declared next to its Body,
                // unlike the StepLoss version.
                get { return NEIMADFLCLDPOFLDDFPAIOBDLNHOPFBFAPEL; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_CheckingSteps_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_CheckingSteps_Body
            {
                // Body for the HomeOptoAlignment CheckingSteps state.
                get { return CENFKMGGLFNEKLMNJGIGCFBAPFBAPBGJEPJO; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_CheckingSteps_Finish_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_CheckingSteps_Finish_Header
            {
                // Header for the CheckingSteps_Finish state in this group.
                get { return IJJAJKHDGEHHFGEJIMCMBLCPKKHKOBIEPNKC; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_CheckingSteps_Finish_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_CheckingSteps_Finish_Body
            {
                // Body for the CheckingSteps_Finish state in this group.
                get { return FCDEPBPNINDNMDGLOHFDIGMAKMGBGGEOBEPF; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_InitialState_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_InitialState_Header
            {
                // Uses the state name InitialState, like the HEPAFilter group, not Initial.
                get { return HMGHPHHNLGNKJJIGBHEHMHIEIGMLDDBLEAOO; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_InitialState_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_InitialState_Body
            {
                // Body for InitialState.
                get { return IFJLEDMBPECEGALPDKKOLNMOOFLPIIHFBEKI; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_ConnectionFailedTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_ConnectionFailedTemplate_Header
            {
                // Header for the HomeOptoAlignment ConnectionFailedTemplate.
                get { return BELBLHNHCKBHKINICMLHIIAGIPFNDMPFINGA; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_ConnectionFailedTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_ConnectionFailedTemplate_Body
            {
                // Body for the HomeOptoAlignment ConnectionFailedTemplate.
                get { return ODMKJADIGKBNDBEBGHCGDJJJKCAHNMGEBFLG; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_Failed_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_Failed_Header
            {
                // Header for the HomeOptoAlignment Failed state, listed here Header first.
                get { return FMCCKAEEMOEFNKHJJPAEMKCFOCLMNBCFDCCK; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_Failed_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_Failed_Body
            {
                // Body for the HomeOptoAlignment Failed state.
                get { return NMEDCKEHEBCLJFDBAPELMMDPIGDGICBHHGMC; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_EmptyWorktable_State_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_EmptyWorktable_State_Header
            {
                // Header for EmptyWorktable_State in this group.
                get { return KJJPFEBILGKPPNAFKEDGAPOPOCIMDCEGDCNJ; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_EmptyWorktable_State_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_EmptyWorktable_State_Body
            {
                // Body for EmptyWorktable_State in this group.
                get { return HNJJMBKGDLKPKALFFFCFPOKDOMMDPEJHHMLD; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_LidOpen_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_LidOpen_Header
            {
                // The header is named LidOpen while its body below is named LidOpenError, so the
                // two do not pair by matching state names.
                get { return CKOOIFMEFDPDILJIJLGIBKJPNDEEOGHJCONC; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_LidOpenError_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_LidOpenError_Body
            {
                // Body for the lid-open error. It differs from LidOpen_Header by the added Error
                // word.
                get { return HMDHFOLNJHJPFLFEAJGDOJLPJCIHJJMPOAAA; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_CloseLidTemplate_Body text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_CloseLidTemplate_Body
            {
                // CloseLidTemplate lists Body before Header in this group. It is a separate state
                // from the LidOpen keys above.
                get { return HOEAFENGALEAMGLEDDPJKLFIJGNEJNJIGBJM; }
            }

            /// <summary>
            /// Gets the HomeOptoAlignment_CloseLidTemplate_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeOptoAlignment_CloseLidTemplate_Header
            {
                // Header for the HomeOptoAlignment CloseLidTemplate.
                get { return BAMFKHELJBLOFGBEGEKKEICKBMKGBJJGKADL; }
            }

            /// <summary>
            /// Gets the StepLoss_CheckingSteps_Header text.
            /// </summary>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StepLoss_CheckingSteps_Header
            {
                // Belongs to the StepLoss group despite its place at the end of the class; it is
                // the header partner of StepLoss_CheckingSteps_Body.
                get { return FOFDMJFNEBMCMBECHHDGBOBLCOJIJDJKONFE; }
            }
        }
        #endregion
    }
}
