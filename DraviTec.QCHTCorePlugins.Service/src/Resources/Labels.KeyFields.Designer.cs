#pragma warning disable 1591

namespace DraviTec.QCHTCorePlugins.Service.Resources {

    public partial class Labels {
        
        public partial class MessageKeys {
            
            static Ralsatra.ApplicationFramework.Internationalization.MessageKey AdvancedGeneralStepNameKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey AdvancedGeneralViewModelDisplayNameKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FHOHIMDNCGHABICFKCMDEJJKOILPEIDHKKKE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey JGDDFDELMFNGLEEABPNDDNDMECBICNDMDAIA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BHDKNLMHPDOHANMFNAJNDNHNJJBKCBFNLPCE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CJJBLHMJLPDPKNDPKHDNBDJIMLAJHOMGHINH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey DGPFLOLEAMMCFBMGNAAMDIAECNDFLOBCCKKA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey MDNCHHNJOCMBPPFEJPJNMBNPNENDLMKEPOJD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey MHGBNJICCPFCDBDGPPJILHJMEBEFCJBPPLLD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey KFCDCNIFIOEAIAGHAMMIDFCPICHFNJHHPAAB;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NPJKLIGDMEGAEOFLILPMNOAOAINLENFLODLN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FIPGAAOOBOBENIJBPAOAMCDBFEPLOODEPIGH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EHOPIAAEIIAAPKJCCPOGADIHKDLHBGGHHBPN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CIKFNLHKKIAIOCNBOGFHDFGKGOIMJAPOKFFH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey DLAAPOEPOODHLKMJBEAMOLJPAAFPGLMAGCLG;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey ANLCCOFDOEPEGPCBMMIPNJFCFLGJCMIBECAB;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey PMAMNGILIGIPJOIBELAMFGABHNMKLJMDHCEE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LGEOMMLOENBCMBDBFCGANLGECAAHFJGLCPBL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LMIKICNHCGLMNGEDALNFJFGONGMMPPKEJOED;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NGKGACJNBFHJNGIJPBMOFKLECINHLFIAOEGC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NDHNJBAKKCAMPAFGPDFDLNGKDBKHMMGKFDPE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey JAEKINLADAFKPEMMEDLBMIGEGHJBNEAACOII;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey DIICFFGDPNFOBFJKPGLCLOBLHFKBFNJCNBIP;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FLDIDBNGGHCIKIJBHFDBNCHIOHCDEMGHCEEF;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NBPEEAKHKCNNBHDKNDGHJHDDOBHFIDJLJEHG;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey KFKOJEMHGCEJMIFPEJOFAPCMJJNPNPLEPNAI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IGINKJDEEPMFEDHGOOHFLIEBKHDNNCMCJGDK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey KDNCLNJJCJIHDDJLIPPPGAIPBMBDKNHFMEJJ;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey PDBLFFDIJDFKJOCDNCJFKAFAADJHNMCNDICK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CCANKHFEIBCNEIJHBIIGGCEPNGKKDLMABEAO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FDJCPCJEMPECAHMEHOJKFBIAKDMCMCGKEKIN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EMNFDDBKBGBIMANNKHJBKHJPOMJIKLMELHCN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey PJOHOHDGMMMGKDLJDAEMFLJNIINAEDNGCNHA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OMCHAIKLEJJBHMPEIFINCOLLMFCIHHNGFNIK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey ACBMFHJFKHMAFABFJAEMGMDEKIBMLGFAFKLH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NPFFPGOBFJNLPGPDKEFGPGLFMJMCBHJAJCEC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey POFJFLIECEFBEKAOEBFALKLOKDALDMFLJHIG;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HJGBDMGEABDGHBONNHLDEDLNLJNKBIFIFOBJ;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey ANMJNDENDMPIKHIMEMJPFAACHLJCFHMKGLPP;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OOLBIDJDIBCKGAHGNNMHNFHJPDJAACMLDPFA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EPFOKCMABPFIGHNCFKKEADEPHELMNGPLAFDN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OOPPGJBHBKLMNPOHDBOCEJHLMCBDBGPGPJIC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LJBBHNJMACMBMJPJDEHCIPJIKEJJCMMMACPM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OAPKMENDEIEGMPDDJOAFJLKHHNKGPEICEJKA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BMAJDCAHAIJDJJPAKLEOEINJONFCAJFMCLHI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OCHACNJPKIMBJOMAGLIIBPPMGJNOOLANPAEM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EODHMJJIKMFLBKFPJGMDADCJJPHNBKCMHHEM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BGKMPCODCENDCKNFPOCGPHGOBAFCCOMANHKP;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMEDLEJDDBBCBPHGLKBFHJECCDIAGDHOGBAM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey GHPIHOJKPLMOJMIGCHADNPDJEOPIANFCIBGF;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EJOPNKNICCGABGFCJNPKOKJLGNLHGEAEPLID;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LGMJJNANAFCPGCKEIIFLDDALDKADNBMMDPPN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey JKECODPMCHDEDEBFIHJKGBPDMPJPNPDEHKHL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey AHEJCAACEAJJKGHKLCDNHNPMOBDPPFBNELGD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HHIMABPCDFIECPEIANMCFBFLKKFEOBBKAEDB;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LIIPPNLLDCKFCCACGAEINMGOJFCDDHNFDIHD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CMFNCLMCMDHEAOHGMOKAFEFOIGDLFNOJPLKL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IMJEHNCPFBIPBJNPIBKDCJBJIKJHDFKLJGOJ;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NHCJIGGOMAJHNIDGBNJEJJOMEDEMLFEHFCKD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey GBPHPCKLLGONKPPEJIOJDGKJKLHEFANKCBIH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IFONAFGOEKBOLJKJOECNIODCMPJHOKLOBMBL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OEKLNCCPPNOFGCBPMJPEGONDHKNFKPBGPCCM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey POKFOANEPMDEJFILFIJFOPFDFPGFOMBFOMCN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey JHDOHOPIJBILDILEIEFKHFFHKACCJILIKFEF;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LAGNMBLFFHLEKCKPLIDBDADIGBPBGLBHKBLF;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NMCMGPAPNLPDHEMBLJFIKLMHCNKOKJLOFONK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HHNLMEGOBEOBBAHLNEAJDMKKGOFIEMMEODJK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IFBALNGCHLILGCDOHLLAILFMBOBLDKABMHPB;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey GMMGFGLNAECHCAJMLJCFEKJKAGMFDKABANIC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey MGEMBHKINJDELMGEFLDOPBOCMPOFIFLFCGPD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EHJMJALNLCAABEJFGKAGKMBKPNFJBKBFICGE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey POGLCCHAHPNCGJEMPBNAEDHIKNLEOLEEEPNI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey AKKHMMGADBICJILAMPNKNOJCBFMMGELHEHEC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CIKPDICBPADJKCHGNCFGOMPKMMOBGHNPJPAF;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NHHIAIEHOBGNFKJEAKEDIHENGFHPGICMGHPI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey MDJMKHFOIBPPIIPHLHCBJCEGALLGAHFJCDBK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IIKLBANECLFLAJMIKJANAOJLJADMNEJAJLFE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EGBHMKOPKKKIOPLHBLCEBCFHKHMOLCFKALNC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LOBJIDGAHFJILFKJEJEHNDHNFFPJHBMFMBLO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BMLLINFMIFPMCMNHFDHCNHNELBACONNABKFM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey JGHDNIPOJICFCIPDGNCOIJPHEGONNLKAAEEH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HKGDNGADHOLPINPCFMOOEPCFAGEKJIPKCHPN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CENFKMGGLFNEKLMNJGIGCFBAPFBAPBGJEPJO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FCDEPBPNINDNMDGLOHFDIGMAKMGBGGEOBEPF;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IJJAJKHDGEHHFGEJIMCMBLCPKKHKOBIEPNKC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NEIMADFLCLDPOFLDDFPAIOBDLNHOPFBFAPEL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HOEAFENGALEAMGLEDDPJKLFIJGNEJNJIGBJM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BAMFKHELJBLOFGBEGEKKEICKBMKGBJJGKADL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey ODMKJADIGKBNDBEBGHCGDJJJKCAHNMGEBFLG;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BELBLHNHCKBHKINICMLHIIAGIPFNDMPFINGA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HNJJMBKGDLKPKALFFFCFPOKDOMMDPEJHHMLD;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey KJJPFEBILGKPPNAFKEDGAPOPOCIMDCEGDCNJ;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NMEDCKEHEBCLJFDBAPELMMDPIGDGICBHHGMC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FMCCKAEEMOEFNKHJJPAEMKCFOCLMNBCFDCCK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IFJLEDMBPECEGALPDKKOLNMOOFLPIIHFBEKI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMGHPHHNLGNKJJIGBHEHMHIEIGMLDDBLEAOO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EKBEPDFIDDGIECMKEKPLLLDDEGKODANFDBBL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey ALNGLGJDIIPJPILICOOLANMCLFKIGANCCGCL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey CKOOIFMEFDPDILJIJLGIBKJPNDEEOGHJCONC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HMDHFOLNJHJPFLFEAJGDOJLPJCIHJJMPOAAA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OKPLMPCMKOJJOMCFDCLHCBAKKIFNHILBMGCL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey IFEHIIEIPNDINAAICGCIMMAHBAGMMCMNOPOO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey NLBGGGEJDDNNHMMEJJJHPAEJBKMFLACLGPLL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BNGOKKNGMDLPNNGKOOLJPJEHOHMIIJCABEBK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey GHJFIEFJOCDNHELPMGKAMBGPCBAMBLFFHKEC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey DKDKEGPDLBOBCDAGMBOHDDIPHANFIONDDOBP;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey DNPBCDMBPNHINCBIJIKLCPAKPPPFPKKPACKN;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EECGDOINHFPHPECICHPOIDCOOACEHMLKIFOI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BDGAGAFLFHCGBIBHOAHAKJFCIAOHOHKBDFBO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey KOBDPGGKKJCPAGCMPJFEPJBIHLJAGKBAIFIM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey KLOFDGHJAFMKNJEPFKDGNDDMPKHEPCHODKOP;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BOFJDBFFDGLMLINPCOGOKFMMKMADLCPAMKMH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey PDKLJNOHDBMGKFAJFCGLBPOPELHJKDEMBHON;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey JOLGGJEEHPBBKBGJCBBALOGFDLNEFHCNBGLM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EDADKJJJPKFCMJPOHPFLGPPEIIJFPKPEPABL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey GFIEDNHFJJFLOFOKCLOOILPOBJGDMFOIMGKK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HHHIJHDJHEOKJICHGEKMDFCCLDAFKMFKBODO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey AKFMBHHCLOEKPBHKEJMCJKIHBDOFOKJDBJFO;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BDHEPMBFOLDIDLIBGEPMNAEHPIMBNBKHEBDK;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey OJKCAOKNHJKKEGBHKBIOPAJLFFAOCDPFOCOA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey DEDFEOAKAOGNMEMFEOGGIJGLFNGAJADEMDLG;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey PHHNOFEOENIMMPCBBCGLKJONJPHEMDECLJLH;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey FOFDMJFNEBMCMBECHHDGBOBLCOJIJDJKONFE;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey MLKNLLJJHKGKOFOMHOKLLBKGPFFFCFAPEAFC;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey MJCIBLPAHOAAABBHCFMKOAEMJKLCDAGNKIJL;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey HEFDDIADLKJBOGGMANGIAGGIHHMAECONJKNA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EEMGNFDBKAOBOMALJPGMMDGADHCNCCMFKNAJ;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey EAECCJOALIAKPCAGEAMEGNJEDBKPLIIBKLPA;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey BMCDPJOIHLHDOGNBNKLBCHGENPDCKPBMHGMM;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey LFNNBHNCMLPMHFOLGNIPJNBMBIIDLIFCANNI;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey GJDILKBICEBPCOODGJPNANNOPOBINBJDMHHB;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossInitialStateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossInitialStateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossInstrumentNotConnectedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossInstrumentNotConnectedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossLidOpenHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossLidOpenErrorBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossStoppedTemplateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey stepLossStoppedTemplateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey systemCheckLiquidLevelDetectionBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey systemCheckLiquidLevelDetectionHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey systemCheckPrepareWorktableBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey systemCheckPrepareWorktableHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampConnectionFailedTemplateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampConnectionFailedTemplateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampFinishedAndShuttingDownBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampFinishedAndShuttingDownHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampFinishedStateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampFinishedStateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampInitialStateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampInitialStateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampInstrumentDisconnectionErrorBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampInstrumentNotConnectedTemplateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampLidOpenHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampLidOpenErrorBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampPleaseWaitHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampStoppedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampStoppedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampSwitchedOnStateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey uvLampSwitchedOnStateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterCheckingStepsSuccessBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterCheckingStepsSuccessHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterCloseLidTemplateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterCloseLidTemplateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterConnectionFailedTemplateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterConnectionFailedTemplateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterExceptionFailedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterFailedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterFailedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterFinishedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterFinishedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInitialStateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInitialStateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInitialStepStartLabelKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInstrumentConnectedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInstrumentConnectedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInstrumentDisconnectErrorBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInstrumentDisconnectErrorHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInstrumentNotConnectedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterInstrumentNotConnectedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterLidOpenErrorBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterLidOpenErrorHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterReplacingVacuumFilterBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterReplacingVacuumFilterHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterRestartLabelKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterStopLabelKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterStoppedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterStoppedHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterStoppedTemplateBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterStoppedTemplateHeaderKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey vacuumFilterVacuumPressureFailedBodyKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey wasteBottleBottleEmptyButtonKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey wasteBottleEmptyMessageKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey wasteBottleFullMessageKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey wasteBottleHeaderLabelKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey wasteBottleNearlyFullMessageKey;

            static Ralsatra.ApplicationFramework.Internationalization.MessageKey wasteBottleNotConnectedMessageKey;

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Advanced_General_StepName_lbl {
                get {
                    return AdvancedGeneralStepNameKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Advanced_General_ViewModel_DisplayName_lbl {
                get {
                    return AdvancedGeneralViewModelDisplayNameKey;
                }
            }


        }
    }
}

#pragma warning restore 1591
