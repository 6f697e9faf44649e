/*
 * Maps readable property names to MessageKey values from the Ralsatra internationalization
 * library, so callers can refer to a key by name, for example Labels.MessageKeys.Cancel_btn. Every
 * property in the nested MessageKeys class is static and has only a getter, and each getter
 * returns one static member of the class unchanged. No lookup, translation, caching or validation
 * happens here, so the result is a key and not display text. Both Labels and MessageKeys are
 * partial, so other declarations of the same classes can add members. No member here depends on
 * another, and the properties can be read in any order.
 */
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    /// <summary>
    /// This class provides all the labels translated for the current locale language
    /// </summary>
    public partial class Labels
    {
        #region Class MessageKeys

        /// <summary>
        /// This class provides all the MessageKeys.
        /// </summary>
        public partial class MessageKeys
        {

            #region Properties

            /// <summary>
            /// Because MessageKeys is nested inside Labels, code outside Labels reaches this key as
            /// Labels.MessageKeys.Actions_lbl. The property is public and static, so renaming or
            /// removing it breaks every caller that refers to it by name at compile time.
            /// </summary>
            public static MessageKey Actions_lbl
            {
                // There is no setter, so callers can read the key through this property but cannot
                // replace it.
                get
                {
                    // The member is returned directly on every call and is not copied or checked
                    // for null first, so callers get whatever value the member holds at the time
                    // of the call.
                    return KHGNMCJCNFJKDIOHBKOKOBKDIANICKHNBIDN;
                }
            }

            /// <summary>
            /// Like every property in this class, this one holds no state of its own. Its only job
            /// is to expose one static member under a name callers can read.
            /// </summary>
            public static MessageKey AuditTrailTab_lbl
            {
                get
                {
                    // The returned member differs from the one behind Actions_lbl, so the two
                    // properties give separate keys even though both are plain labels.
                    return HDKGNHAJOJNIFGINEAPBPMPNDADLDAEDBILH;
                }
            }

            /// <summary>
            /// A long run of keys whose names start with Calibration_ begins here and continues
            /// until Cancel_btn. They are kept grouped by prefix, so a new calibration key belongs
            /// inside this run to keep related names together.
            /// </summary>
            public static MessageKey Calibration_AutomaticLabwareCalibration_lbl
            {
                get
                {
                    return HBINOGNKKEGPGAIHEAIBPKOOIHCJAAHJEHIH;
                }
            }

            /// <summary>
            /// The name segments between the underscores are only part of the property name, and
            /// the getter does nothing with them. Adding a segment or a suffix changes nothing at
            /// runtime beyond which name callers must use.
            /// </summary>
            public static MessageKey Calibration_CalibrationWorkList_Header_lbl
            {
                get
                {
                    return DNANDFPLOPKDNBAPFOAKJGGFJFKJMJFLDCEE;
                }
            }

            /// <summary>
            /// The Calibration_Common_ViewModels_ keys come in pairs with and without a Name or
            /// ImageHeader ending. Each property returns its own member, so changing one of a pair
            /// leaves the other as it was.
            /// </summary>
            public static MessageKey Calibration_Common_ViewModels_Accessory_lbl
            {
                get
                {
                    // As with the other getters, nothing is computed here. The key a caller
                    // receives depends only on which static member is named in this return.
                    return CJKJJEJBLEPLCDPEDHCEIEDFAHOMHCKMHKLL;
                }
            }

            public static MessageKey Calibration_Common_ViewModels_AccessoryName_lbl
            {
                get
                {
                    return FAKPIBHINLACENBKOHLGNFLHIBFMFLAPBBHG;
                }
            }

            public static MessageKey Calibration_Common_ViewModels_Adapter_lbl
            {
                get
                {
                    return MCLDEIMPJHBENBMIADKGAIJDICJHLOIDPMOA;
                }
            }

            public static MessageKey Calibration_Common_ViewModels_AdapterImageHeader_lbl
            {
                get
                {
                    return ANJGLDGLDJMIAFBCCANGHMPIPHGBKLIKJAMH;
                }
            }

            public static MessageKey Calibration_Common_ViewModels_Labware_lbl
            {
                get
                {
                    return GPAMMMKDAHMMPBKLKODFACFHGLBFLBGLBAAI;
                }
            }

            public static MessageKey Calibration_Common_ViewModels_LabwareImageHeader_lbl
            {
                get
                {
                    return CEFLNDAABGBIGJNDFCHMPPMOHKLCLNIOLNBE;
                }
            }

            /// <summary>
            /// CommonTipRack_ and CommonTipRacks_ differ by one letter and return different
            /// members. A caller that mixes up the two names gets the other key without any
            /// compile-time error.
            /// </summary>
            public static MessageKey Calibration_CommonTipRack_ViewModel_DisplayName_lbl
            {
                get
                {
                    return MGCMBHJCMFCGLABKELIBOPLDGNOAHMKKAACO;
                }
            }

            public static MessageKey Calibration_CommonTipRacks_InformationMessage_lbl
            {
                get
                {
                    return LLIMOEIEDBHMEIJJEMEEDFLPGAKAKGGOIGMP;
                }
            }

            /// <summary>
            /// This property and Calibration_Labware_CoolingBlock_lbl have similar names but return
            /// different members, so they are separate keys that can be given different texts.
            /// </summary>
            public static MessageKey Calibration_Cooling_Block_lbl
            {
                get
                {
                    return DKFPNFMCBEGHNHHDKHFJAMOLJEHKBEMKDBDL;
                }
            }

            public static MessageKey Calibration_ImportExportCalibrationOptions_ViewModel_DisplayName_lbl
            {
                get
                {
                    return MDBPLLFELKFKCLDCGENBEBOPKADIDNFKMLFM;
                }
            }

            /// <summary>
            /// A property name alone does not decide how its key is shown. This getter returns a
            /// MessageKey in the same way the _lbl getters do, and any difference in display comes
            /// from the code that uses the key.
            /// </summary>
            public static MessageKey Calibration_Labware_AddtoWorklist_btn
            {
                get
                {
                    return EMCGKOOOBNJNAEKDGHLDOAFEAPJJGKHGPBMN;
                }
            }

            public static MessageKey Calibration_Labware_Calibration_Description_lbl
            {
                get
                {
                    return DCJDOFAOLPHOPDMLMJGKLJDKIGMKADIOOAIP;
                }
            }

            public static MessageKey Calibration_Labware_Calibration_lbl
            {
                get
                {
                    return KGIMCLOPAOKIEPLIJIPLDKFIGCPPIGBLHOML;
                }
            }

            public static MessageKey Calibration_Labware_CoolingBlock_lbl
            {
                get
                {
                    return NOGHHOOBOGAENELMFGNDMPNJJEEILBEBOGKL;
                }
            }

            /// <summary>
            /// The getter's braces are laid out differently from its neighbours, which has no
            /// effect on behaviour. It still returns its member directly.
            /// </summary>
            public static MessageKey Calibration_Labware_DelteWorkListItem_btn
            {
                get {
                    // The key is returned as it is. The property name is public, so callers have
                    // to use it letter for letter.
                    return OHEHBFJKMFICPHFLCBDGEDOMGFHFGFHCFOFJ;
                }
            }

            /// <summary>
            /// Calibration_Labware_DG_ and Calibration_Labware_DGColumn_ are two separate sets of
            /// keys. Each property returns its own member, so there is no link between a DG_ key
            /// and a DGColumn_ key with a similar ending.
            /// </summary>
            public static MessageKey Calibration_Labware_DG_CalibrationHystory_lbl
            {
                get
                {
                    return POJHIBPJDLAPCFMHOAFMIIHDDELCCLDNGLHF;
                }
            }

            public static MessageKey Calibration_Labware_DG_Worklist_lbl
            {
                get
                {
                    return EAABOMNOKEFKCCJNNPJINMKGJHCDCMJKBHOM;
                }
            }

            /// <summary>
            /// Calibration_Labware_DGColumn_ has four keys, for Adapter, CoolingBlock, Labware and
            /// WorkTablePos. Adding one more means adding a property here that returns a static
            /// member of this class.
            /// </summary>
            public static MessageKey Calibration_Labware_DGColumn_Adapter_lbl
            {
                get
                {
                    return NJLDHIEHEFGCKBDFIHCNBPHGEGJKDEMDLLML;
                }
            }

            public static MessageKey Calibration_Labware_DGColumn_CoolingBlock_lbl
            {
                get
                {
                    return OPFKCAHOAIOLKLNILADIIEKBKIDDMOKKMHPL;
                }
            }

            public static MessageKey Calibration_Labware_DGColumn_Labware_lbl
            {
                get
                {
                    return OPDNFMGJNAKFGMKBHNEDMIMAPPNJDJHBFHCD;
                }
            }

            public static MessageKey Calibration_Labware_DGColumn_WorkTablePos_lbl
            {
                get
                {
                    return EPCFEJBOGKBKBCCGEAMFLKCKBBPENFCMAPEO;
                }
            }

            /// <summary>
            /// Calibration_Labware_DisplayName_lbl returns a different member from the other
            /// DisplayName_lbl keys, such as Calibration_Pipettor_DisplayName_lbl. The DisplayName
            /// part of the name is not shared between them.
            /// </summary>
            public static MessageKey Calibration_Labware_DisplayName_lbl
            {
                get
                {
                    return NFGMHNFDJHEDDPLNNDMBGKMJDABKPNLCMLAI;
                }
            }

            public static MessageKey Calibration_Labware_Lb_SelectAdapter_lbl
            {
                get
                {
                    return DLCLPNMKOHNLKGANCOLBMDCILGPEMDCLIJKP;
                }
            }

            public static MessageKey Calibration_Labware_Lb_Selectlabware_lbl
            {
                get
                {
                    return BJJNIHANMMCHDKOOOKAIJMFINFEDNOIBMICN;
                }
            }

            public static MessageKey Calibration_Labware_SelectAccessory_lbl
            {
                get
                {
                    return BJMKGCOOMLKOOLGJGGJIEDIMAMLMKBDPJDPH;
                }
            }

            /// <summary>
            /// Calibration_Labware_SocketCalibration_Description_lbl and
            /// Calibration_Labware_SocketCalibration_DescriptionForA1_lbl return two different
            /// members, so choosing between them is up to the caller. These getters take no
            /// parameters and pick no key based on input.
            /// </summary>
            public static MessageKey Calibration_Labware_SocketCalibration_Description_lbl
            {
                get
                {
                    return APONMAKAPPPIPIMHAFAJEHHIHFNEOLPOPCFJ;
                }
            }

            public static MessageKey Calibration_Labware_SocketCalibration_DescriptionForA1_lbl
            {
                get
                {
                    return LOMNPGMBEJOMJOFGAMGLBMFKLAPBPJPEEAMJ;
                }
            }

            /// <summary>
            /// This getter is independent of Calibration_PerformCalibration_btn. Both return
            /// distinct members, so they stay separate keys.
            /// </summary>
            public static MessageKey Calibration_Labware_StartCalibration_btn
            {
                get
                {
                    return JAIBOBMNFCMOPAOAODGHDCLLAFGINFNMOPBL;
                }
            }

            public static MessageKey Calibration_Labware_StepMarker_DisplayName_lbl
            {
                get
                {
                    return EBGHIPFPJKOEKLHCLKOFFLFLMCLKNNAABMEI;
                }
            }

            public static MessageKey Calibration_Labware_WTAbstract_SelectPosition_lbl
            {
                get
                {
                    return JNBEACCBODOAAJNFFHHLIEPHBAKOBLPHGBOO;
                }
            }

            /// <summary>
            /// Calibration_LabwareCalibration_Description_lbl and
            /// Calibration_Labware_Calibration_Description_lbl differ only by an underscore and
            /// return different members. Code has to use the exact name of the key it wants.
            /// </summary>
            public static MessageKey Calibration_LabwareCalibration_Description_lbl
            {
                get
                {
                    return ALHGNMAOMNBOFIBAIMOCODNBMNABNDKOLCCB;
                }
            }

            public static MessageKey Calibration_PerformCalibration_btn
            {
                get
                {
                    return BIBNCLNFECBBNDOMLCBLPNCEKOEHOJKDFCFD;
                }
            }

            /// <summary>
            /// Like the others, this getter returns a key and not formatted text. Any values placed
            /// into the final message are not handled here.
            /// </summary>
            public static MessageKey Calibration_PerformCalibration_WarningMessage_lbl
            {
                get
                {
                    return HFABNPOEMIMNMDBDFPPFCHANJNHOGHCEJBDP;
                }
            }

            public static MessageKey Calibration_Pipettor_DisplayName_lbl
            {
                get
                {
                    return BMLEMGNFOKNGFNOFMLPBABMHBNOGGHHPDNFJ;
                }
            }

            /// <summary>
            /// Several OK and Cancel keys exist under different prefixes, each with its own member.
            /// Changing the member behind this one does not affect
            /// Configuration_Settings_GlobalSettings_OK_btn.
            /// </summary>
            public static MessageKey Calibration_Pipettor_OK_btn
            {
                get
                {
                    return MPKKHEDJAHLIMJNIJECINGHEOEILEOICIONG;
                }
            }

            public static MessageKey Calibration_Pipettor_SerialNumber_lbl
            {
                get
                {
                    return MPKHNDHGGMMGCJHJDNNPKIOMBNKDIGLIKPPE;
                }
            }

            public static MessageKey Calibration_PipettorPosition_lbl
            {
                get
                {
                    return JMBFNBMMFOBLAPOIEMICAACKHGENNKOCAIHI;
                }
            }

            /// <summary>
            /// The Calibration_RefillTips_ keys start here and run through
            /// Calibration_RefillTips_WorkDeckHeader_lbl. They are kept together by prefix, and a
            /// new refill key should go within this run.
            /// </summary>
            public static MessageKey Calibration_RefillTips_CommonTipRack_SetAllTips_lbl
            {
                get
                {
                    return IPOHPFCENMOACEEDJHPMBHEBKAPKILOIDMLB;
                }
            }

            public static MessageKey Calibration_RefillTips_CommonTipRack_SetSelectedTips_lbl
            {
                get
                {
                    return BPMACNCBJIFAGPBKKNGNIJFNEAJCFCEKPCPF;
                }
            }

            /// <summary>
            /// This key has the _msg ending rather than _lbl or _btn, but its getter works the same
            /// way and returns its member unchanged.
            /// </summary>
            public static MessageKey Calibration_RefillTips_ErrorMesage_msg
            {
                get
                {
                    return BLMCDFDMKDKAHILGAJHPBEGKCENNHNHPPLIF;
                }
            }

            public static MessageKey Calibration_RefillTips_lbl
            {
                get
                {
                    return CHJEBOKNIODEOKGJAJICHMGOODGNIDPJADNL;
                }
            }

            /// <summary>
            /// The four Calibration_RefillTips_TipRack_Column_ keys, for Available, Loaded,
            /// Required and TipType, are independent. Removing one leaves the others returning
            /// their own members.
            /// </summary>
            public static MessageKey Calibration_RefillTips_TipRack_Column_Available_lbl
            {
                get
                {
                    return EGOBGOJBFIPKDILHLJJKAGOJNGIOCHJCLAHH;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRack_Column_Loaded_lbl
            {
                get
                {
                    return HOCFFIANPICFIIENBHBLFFIJCFHPMEHBOCED;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRack_Column_Required_lbl
            {
                get
                {
                    return BICOCPOOADIGCGFBCMGOBJKLPDBLAAODIEDF;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRack_Column_TipType_lbl
            {
                get
                {
                    return PELLMEPGCGLKEDEEBLNDHMBEIDMDBGCGJMIN;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRack_Control_tips_lbl
            {
                get
                {
                    return IMDGHGIKFPMKBLODFBMLGFAHPBIEPMEPNLBK;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRack_ControlHeader_lbl
            {
                get
                {
                    return IBEFENBKKNNAAEFKAOKDGPLMNEJFNJMLLCDC;
                }
            }

            /// <summary>
            /// TipsAvailable and TipsUnAvailable return different members, so the two states can be
            /// given different texts.
            /// </summary>
            public static MessageKey Calibration_RefillTips_TipRack_TipsAvailable_lbl
            {
                get
                {
                    return PAAKKKNNKNGGKJIILMNPBOHLPKOHNKKDOCCN;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRack_TipsUnAvailable_lbl
            {
                get
                {
                    return BIACBELIOPONKECFGBDBAJIEAHJOMIJBBIIJ;
                }
            }

            /// <summary>
            /// This getter returns only the key. How it is combined with other text, or any values
            /// filled into it, is outside this class.
            /// </summary>
            public static MessageKey Calibration_RefillTips_TipRack_WrongTipType_WarningMessage_lbl
            {
                get
                {
                    return MNGCBBEIDOFMFCBJIDFIJCMAOKOPFDCPFNND;
                }
            }

            public static MessageKey Calibration_RefillTips_TipRackGrid_Header_lbl
            {
                get
                {
                    return NEHHMNFGKALCFCDGFOCPDAIPJFMHELOMBNKA;
                }
            }

            public static MessageKey Calibration_RefillTips_ViewModel_DisplayName_lbl
            {
                get
                {
                    return DCHLOLHPPDEGKPGNNGDFOEIIDHKIPCKGINOJ;
                }
            }

            public static MessageKey Calibration_RefillTips_WorkDeckDescription_lbl
            {
                get
                {
                    return FMAHGIBDMFANCBGFFMNCFBPKHDOPKJCPBPBD;
                }
            }

            public static MessageKey Calibration_RefillTips_WorkDeckHeader_lbl
            {
                get
                {
                    return BIGHCOBDCNDCKPMEAAGJCANMLDBENLGCKKOF;
                }
            }

            /// <summary>
            /// The Calibration_Socket_ keys follow. They include two save keys, SavePos and
            /// SavePosForZ, which return different members.
            /// </summary>
            public static MessageKey Calibration_Socket_Cancel_btn
            {
                get
                {
                    return AMNHJGKJOGLGNLEGHEIHKFINJBABDLLPHIDI;
                }
            }

            public static MessageKey Calibration_Socket_GetNewTip_btn
            {
                get
                {
                    return OFFCPMNCPDFNLIPHEEFALKNCIJBPFIAKGELK;
                }
            }

            public static MessageKey Calibration_Socket_Info_lbl
            {
                get
                {
                    return FKIHFNOOHNBKADJOJNOMGDCFEHHKLANILHNM;
                }
            }

            public static MessageKey Calibration_Socket_SavePos_btn
            {
                get
                {
                    return HLNLPNLNGOGPOCKJAPJCCBMMNNDFDJJLCKNH;
                }
            }

            /// <summary>
            /// Calibration_Socket_SavePosForZ_btn returns a different member from
            /// Calibration_Socket_SavePos_btn, so the two can be given different texts.
            /// </summary>
            public static MessageKey Calibration_Socket_SavePosForZ_btn
            {
                get
                {
                    return GFFCEBMDAOFEOFBNJFGDBGHNIFKFONKFIOPG;
                }
            }

            public static MessageKey Calibration_SocketCalibration_Description_lbl
            {
                get
                {
                    return CDDLPPBJOFJPAGLHHCJJOIJPEAOPODFNFPMC;
                }
            }

            /// <summary>
            /// Calibration_SocketLabwareCalibration_ViewModel_DisplayName_lbl and
            /// Calibration_SocketLabwareZCalibration_ViewModel_DisplayName_lbl differ only by the Z
            /// in the name and return separate members.
            /// </summary>
            public static MessageKey Calibration_SocketLabwareCalibration_ViewModel_DisplayName_lbl
            {
                get
                {
                    return FPAPHCJFDIHIBNGPIHGLBOIMJCDNIPCFNGNO;
                }
            }

            public static MessageKey Calibration_SocketLabwareZCalibration_ViewModel_DisplayName_lbl
            {
                get
                {
                    return BKJCBDIPBIJGLLEHEKDPFFONPDKMKEPJBOFE;
                }
            }

            /// <summary>
            /// The Calibration_TipRack_ keys and the Calibration_TipRacks_ keys are two separate
            /// sets whose names differ by one letter. Check the exact spelling before referencing
            /// one.
            /// </summary>
            public static MessageKey Calibration_TipRack_Calibration_lbl
            {
                get
                {
                    return LDPOPKABPBGKLADPLOAPPEFKDLBOFANPJJOL;
                }
            }

            public static MessageKey Calibration_TipRack_Cancel_btn
            {
                get
                {
                    return NOHNNHIGHOKBGHFDOONLPKHBEOPCGHNLAAJH;
                }
            }

            public static MessageKey Calibration_TipRack_CatalogNumber_lbl
            {
                get
                {
                    return DLJKHDEEFLPMBMEBDICMOGOEHNDPPMBOOHMJ;
                }
            }

            public static MessageKey Calibration_TipRack_Name_lbl
            {
                get
                {
                    return BDHIEIJOFDEBANDMPENNCNMBPHCJBPOKKPBP;
                }
            }

            public static MessageKey Calibration_TipRack_RackDetails_lbl
            {
                get
                {
                    return JBDCBMHCNJKMJCLFAPADNAMGAFMGGLCNCIEO;
                }
            }

            public static MessageKey Calibration_TipRack_SavePos_btn
            {
                get
                {
                    return CPJNLFGODGHCKIAFGBCKFPJFECMIEKNHPFCF;
                }
            }

            /// <summary>
            /// Calibration_TipRack_TestTipPickUp_btn is independent of
            /// Calibration_TipRack_SavePos_btn. Both return their own members and neither getter
            /// affects the other.
            /// </summary>
            public static MessageKey Calibration_TipRack_TestTipPickUp_btn
            {
                get
                {
                    return BOHNMGHHMFCAACMADENGKPNMPAHIINLFEEOL;
                }
            }

            public static MessageKey Calibration_TipRackCalibration_Description_lbl
            {
                get
                {
                    return PEOPDGPBEMOFMDJAEKBDFDAEHAEEMBOBLOGC;
                }
            }

            public static MessageKey Calibration_TipRacks_DisplayName_lbl
            {
                get
                {
                    return BFPIDOJHKIFDCFMKJNCGDJNMIMNDNAGPEBDG;
                }
            }

            public static MessageKey Calibration_TipRacks_Image_lbl
            {
                get
                {
                    return LLKOIKPODPJILNNCLCCAHGKPOFLKHCCNENOH;
                }
            }

            public static MessageKey Calibration_TipRacks_Info_lbl
            {
                get
                {
                    return NGLNILCKPDOPPMHHJFINFPPELHJPLFIIHEHI;
                }
            }

            public static MessageKey Calibration_TipRacks_StepMarker_DisplayName_lbl
            {
                get
                {
                    return IHPCCMMPMCCDHJDDBHPPPMCDMCPBNBPCPCPP;
                }
            }

            /// <summary>
            /// The Calibration_Volume_ keys start here. Like the rest, they are separate getters
            /// with no order between them.
            /// </summary>
            public static MessageKey Calibration_Volume_Cancel_btn
            {
                get
                {
                    return ENLDGNHPFFNBGEPJGJGGPDHPIEGCKJHACIEB;
                }
            }

            public static MessageKey Calibration_Volume_DG_TgtVolume_lbl
            {
                get
                {
                    return OLODIBHCMMODLMDNPACMMCIGPBJEIGBKAHPL;
                }
            }

            public static MessageKey Calibration_Volume_DG_Value_lbl
            {
                get
                {
                    return GLCFJPIEGNGJLKIECMDGFJPKNMIFPMMHFKBI;
                }
            }

            public static MessageKey Calibration_Volume_DisplayName_lbl
            {
                get
                {
                    return LEHMMEPGCNPPFCILBANHDDAOJKJENLHFCINH;
                }
            }

            public static MessageKey Calibration_Volume_SaveValues_btn
            {
                get
                {
                    return GOFJKFEBMKPHGPBNKHLPFPNBBBLGEAKLGNNG;
                }
            }

            public static MessageKey Calibration_Volume_StepMarker_DisplayName_lbl
            {
                get
                {
                    return PEHKGAMPKCIKANAAJENJENDCDBNIEFGBAFJL;
                }
            }

            /// <summary>
            /// Calibration_Volume_SuffixValue_lbl returns a MessageKey like any other property. Any
            /// text added after a value is produced outside this getter.
            /// </summary>
            public static MessageKey Calibration_Volume_SuffixValue_lbl
            {
                get
                {
                    return DEGAIILBKKIONJMLHJACPAFEJJGHGJAFAOLN;
                }
            }

            public static MessageKey Calibration_VolumeCalibration_Description_lbl
            {
                get
                {
                    return GJAENBOMMCPEIAMCKHAPKNJIIMGBFGAIKLPC;
                }
            }

            public static MessageKey Calibration_VolumeCalibration_lbl
            {
                get
                {
                    return DPMEOFKLPNLJMPMOBKGKBKNHDKBHPIGGLLJC;
                }
            }

            /// <summary>
            /// The three Calibration_WorkList_Wizard_ keys, for Back, Close and Next, return
            /// separate members. None of them is the general Close or Close_btn key further down.
            /// </summary>
            public static MessageKey Calibration_WorkList_Wizard_Back_btn
            {
                get
                {
                    return KDOOBKKOJGIKOJMLCPAHACFIPEHCBDFFBGFJ;
                }
            }

            public static MessageKey Calibration_WorkList_Wizard_Close_btn
            {
                get
                {
                    return KGNLONMOFBOCNJECCFNEPMGKEHHAJAALAKNA;
                }
            }

            public static MessageKey Calibration_WorkList_Wizard_Next_btn
            {
                get
                {
                    return KFIPHAMIHIFOGJPCHKLDCBDJJICHDEFJKENO;
                }
            }

            public static MessageKey Calibration_WorkList_Wizard_ProgressBar_lbl
            {
                get
                {
                    return BDJBIGHEHDPOJIPIGOBIIMDLBADKGIGKNCPJ;
                }
            }

            /// <summary>
            /// Calibration_WorkList_Wizard_ProgressBar_StepOf_lbl and
            /// Calibration_WorkList_Wizard_ProgressBar_lbl return different members. Any step
            /// numbers shown with this key are not supplied by this getter.
            /// </summary>
            public static MessageKey Calibration_WorkList_Wizard_ProgressBar_StepOf_lbl
            {
                get
                {
                    return LAJLGKKFHLOHPAEJODDKLNLFBNLMALDJDCDN;
                }
            }

            public static MessageKey Calibration_WorkListManager_ViewModel_DisplayName_lbl
            {
                get
                {
                    return KCDBKAKFPHGKDEGNMFGANAAMJPPLKNMGLCCJ;
                }
            }

            /// <summary>
            /// This name differs from Calibration_WorkListManager_ViewModel_DisplayName_lbl above
            /// it by a single letter, and the two return different members. A reference has to use
            /// this exact spelling.
            /// </summary>
            public static MessageKey Calibration_WorkListManger_Header_lbl
            {
                get
                {
                    return LAIBOEPFHCBIKKGPHJJHPEOPNOGKEEMFAIGM;
                }
            }

            /// <summary>
            /// Calibration_WorkListWizard_PipettorRegionNameXY_lbl and
            /// Calibration_WorkListWizard_PipettorRegionNameZ_lbl are two separate keys, and their
            /// getters take no region as input. The caller chooses between them.
            /// </summary>
            public static MessageKey Calibration_WorkListWizard_PipettorRegionNameXY_lbl
            {
                get
                {
                    return BIIAHMOCMGEDDFJOOKEDMHHGMEAHIMHAOBKI;
                }
            }

            public static MessageKey Calibration_WorkListWizard_PipettorRegionNameZ_lbl
            {
                get
                {
                    return LMLKEFONBDMEMKEJKKKCNFKNBFMMHMPFKBPI;
                }
            }

            public static MessageKey Calibration_WorkListWizard_ViewModel_DisplayName_lbl
            {
                get
                {
                    return OKPPJNEBLOLKAGNIGLBJJKGCHLJMCEAMEGCN;
                }
            }

            /// <summary>
            /// Calibration_XY_Axis_lbl and Calibration_Z_Axis_lbl each have their own member.
            /// Calibration_XYCalibrationViewModel_Progress_lbl and
            /// Calibration_ZCalibrationViewModel_Progress_lbl likewise stay separate from these.
            /// </summary>
            public static MessageKey Calibration_XY_Axis_lbl
            {
                get
                {
                    return FCEFPGGJDDFHDHIDKMPEHEJLCPDJMALNBLBI;
                }
            }

            public static MessageKey Calibration_XYCalibration_lbl
            {
                get
                {
                    return NLFMKGHABNDHPFPPEAGBBGOOINPEMOINGPNI;
                }
            }

            public static MessageKey Calibration_XYCalibrationViewModel_Progress_lbl
            {
                get
                {
                    return JOLLFEBDODDPLLNOHKIGPGMPOPEJPEGFNNNE;
                }
            }

            public static MessageKey Calibration_XYCalibrationViewModel_StepMarker_lbl
            {
                get
                {
                    return AKGOJKGOJGMAEBICLKHFHNDKFLHNPBGLCBGF;
                }
            }

            public static MessageKey Calibration_Z_Axis_lbl
            {
                get
                {
                    return PBPAFIIAMFKBFLCADMHGKLCOEOENGLMEBEED;
                }
            }

            public static MessageKey Calibration_ZCalibration_Description_lbl
            {
                get
                {
                    return LFFEKLALEJGDJODLMBIIPDFHDJEPJFJKBIIL;
                }
            }

            public static MessageKey Calibration_ZCalibration_lbl
            {
                get
                {
                    return MAHNBDAMAFFNOLEPBJJPFPIJNAAFOLDEHLKH;
                }
            }

            /// <summary>
            /// There are four ZCalibration info keys, Auto and Manual for each of QCHT and QG, each
            /// returning a distinct member. The choice among them is made by whatever code
            /// references the properties.
            /// </summary>
            public static MessageKey Calibration_ZCalibrationAuto_QCHT_Info_lbl
            {
                get
                {
                    return HAODNKMMGFCBGCIOPKLKDBNJPGPAJIKABLIM;
                }
            }

            public static MessageKey Calibration_ZCalibrationAuto_QG_Info_lbl
            {
                get
                {
                    return LGJPBCAOGBKLKKCPJGHCBOJBGHNOLDEGLFFA;
                }
            }

            public static MessageKey Calibration_ZCalibrationClose_Description_lbl
            {
                get
                {
                    return EPKEJHAEEGPMFMEBGMEGANMOFAGBCJFIOIPM;
                }
            }

            public static MessageKey Calibration_ZCalibrationManual_QCHT_Info_lbl
            {
                get
                {
                    return DDHPIGGMCPPPIKHIHPICAJIABOHFIPHCKFLH;
                }
            }

            public static MessageKey Calibration_ZCalibrationManual_QG_Info_lbl
            {
                get
                {
                    return MLOOCJEEPNKANFIDFLJELBKNBKDGCFLNFCFL;
                }
            }

            public static MessageKey Calibration_ZCalibrationViewModel_Progress_lbl
            {
                get
                {
                    return GCADIEKLAMJLABKKJDNJJFIDKAMLDKLPINPC;
                }
            }

            public static MessageKey Calibration_ZCalibrationViewModel_StepMarker_lbl
            {
                get
                {
                    return EHEGIJHBOCDDKDIILGBBMICCMKIFFCHMDICL;
                }
            }

            /// <summary>
            /// Cancel_btn has no prefix and returns a member different from the calibration and
            /// settings Cancel keys, so changing its text leaves those unchanged.
            /// </summary>
            public static MessageKey Cancel_btn
            {
                get
                {
                    return GCBFDECHKNKBNDCNOKIPKJEFLMPKAGKCENPC;
                }
            }

            /// <summary>
            /// CheckVaccum is the only property here whose name has none of the _lbl, _btn, _rad,
            /// _txt or _msg endings, but its getter works the same way. The CheckVaccum_ keys that
            /// follow return their own members.
            /// </summary>
            public static MessageKey CheckVaccum
            {
                get
                {
                    return MGKOONKHKKDCFNLKACELJPNNAJNINFBNNEEI;
                }
            }

            public static MessageKey CheckVaccum_FilterPlate_lbl
            {
                get
                {
                    return IEBFLCKLGGOFGJEBAGNMGJHHNDNNLMCEHJGF;
                }
            }

            public static MessageKey CheckVaccum_Position_lbl
            {
                get
                {
                    return OKIIPOCCHOCHGFDIBJEDNMFHFBHOBLGGNFGP;
                }
            }

            public static MessageKey CheckVaccum_Proceed_btn
            {
                get
                {
                    return CLNPAPLIACMCILGFJPMAOBBPBOEMACEGIJAA;
                }
            }

            /// <summary>
            /// CheckVaccum_Redo_vaccum_btn, CheckVaccum_Stop_vaccum_btn and CheckVaccum_StopRun_btn
            /// each return a different member, so the three are separate keys.
            /// </summary>
            public static MessageKey CheckVaccum_Redo_vaccum_btn
            {
                get
                {
                    return JGDOIPEAPDINEHMICGNPLKGFAABFKFGPNKJL;
                }
            }

            public static MessageKey CheckVaccum_Stop_vaccum_btn
            {
                get
                {
                    return JCONKCFONIDNBHBNMNFKCGNIECHIFGEEBPGF;
                }
            }

            public static MessageKey CheckVaccum_StopRun_btn
            {
                get
                {
                    return DCPBNKEHJIFJLOENBCLCNEHOBANPIOJDKDEI;
                }
            }

            /// <summary>
            /// Close and Close_btn return different members, so they are two keys that can be given
            /// different texts. Callers have to pick the one they mean.
            /// </summary>
            public static MessageKey Close
            {
                get
                {
                    return AOMPBPHHPMLAEFOMMEBNEBDPGNFODCPELNJF;
                }
            }

            /// <summary>
            /// This getter does not depend on Close above it. Both simply return their own static
            /// member.
            /// </summary>
            public static MessageKey Close_btn
            {
                get
                {
                    return OPFFJFOGFKACMBJMEEHAOHECKDBNCDPPKKPG;
                }
            }

            /// <summary>
            /// The Configuration_Settings_ keys close the class.
            /// Configuration_Settings_GeneExpressionUserSettings_lbl and
            /// Configuration_Settings_QIAcubeHTUserSettings_lbl are separate keys with separate
            /// members.
            /// </summary>
            public static MessageKey Configuration_Settings_GeneExpressionUserSettings_lbl
            {
                get
                {
                    return LEGDNONDFBKEBAPHNKPNGMLFOCNBCBLNJCDN;
                }
            }

            public static MessageKey Configuration_Settings_GlobalSettings_Cancel_btn
            {
                // The getter is written on one line with its opening brace, which does not change
                // how it behaves.
                get {
                    return CDDNJABHCGGKOAPDECFPGCBJHHPGPBANOJNL;
                }
            }

            /// <summary>
            /// Configuration_Settings_GlobalSettings_NoPrinter_rad and
            /// Configuration_Settings_GlobalSettings_SelectPrinter_rad share the _rad ending. Each
            /// is still its own key returned from its own member.
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_NoPrinter_rad
            {
                get
                {
                    return IJOHPLLOOEAEKGFCMBNKFJEJHMGGAGDAAPKN;
                }
            }

            public static MessageKey Configuration_Settings_GlobalSettings_OK_btn
            {
                get
                {
                    return HMANNJFFMDCALGHABAPCOAGLNABJKEHENAHC;
                }
            }

            /// <summary>
            /// Configuration_Settings_GlobalSettings_SelectPrinter_rad and
            /// Configuration_Settings_GlobalSettings_SelectPrinter_txt differ only in their ending
            /// and return different members, so the ending is what tells the two keys apart.
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_SelectPrinter_rad
            {
                get
                {
                    return PPOAFOBOKAEKGNNKGFGBGOOAEIMDBOFKNDKM;
                }
            }

            public static MessageKey Configuration_Settings_GlobalSettings_SelectPrinter_txt
            {
                get {
                    // The member is returned unchanged, like in every other getter in this class.
                    return KIHDENLPJEALCAKEPHLKFFLKLLHNCEGPJBMK;
                }
            }

            /// <summary>
            /// A new key is added the same way as this one, with a public static getter-only
            /// property returning a static member. Its name must not repeat a member name already
            /// declared in any part of the partial class, or the code will not compile.
            /// </summary>
            public static MessageKey Configuration_Settings_QIAcubeHTUserSettings_lbl
            {
                get
                {
                    return GJDHOKGJMMKIOCHHFDNGLABCCEEHPMLBMKPI;
                }
            }

            #endregion
        }

        #endregion

    }
}
