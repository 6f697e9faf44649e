namespace DraviTec.CoreApp.CommonDialogs.Resources {
    using Ralsatra.ApplicationFramework.Internationalization;

    public partial class Labels {

        public partial class MessageKeys {

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_LogFiles_txt {
                get {
                    return MGJEJLNPCLDBDCPBAKPBMKEKGCJPJELCJHGB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_ResetFilter_btn {
                get {
                    return LCEAJOAPLPGKNKNDEBLHNMONHLLAFHOIDKBG;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_StartDate_lbl {
                get {
                    return HDEMDONDEMGIEKKJHPABOCGENIMDECEPOJBH;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromExperiment_DG_Date_lbl {
                get {
                    return IGIDINOFOLLMCOAGOIABDGJFALAPMNLMACIA;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromExperiment_DG_ExperimentName_lbl {
                get {
                    return OGFGAIOACCDKNILBAGIGMNDFHHKNFEINCIOD;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromExperiment_DG_lbl {
                get {
                    return HDAMMGMJDIKPKAEMFAAPKFFDEDGEEKCKIFIB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromExperiment_DG_Status_lbl {
                get {
                    return IKINJKCGDOPNMHFGMHDLPKEOBBKFIIEBJBEP;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromExperiment_DG_Time_lbl {
                get {
                    return MKOKIIIMODEDLALOOLMCNIFEPLJDKMIMOOGH;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromSystemCheck_DG_Date_lbl {
                get {
                    return FAPGMGAOBGPKMLEDAJEBEDPLFJNDIEIEFJOL;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromSystemCheck_DG_lbl {
                get {
                    return PGBNECECNPMAABOBAEKDJMHJFBKMOCLJDHNB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromSystemCheck_DG_Result_lbl {
                get {
                    return HMAHKLAKFOGALKONAPHCHKHCFFNIBGIMGLLK;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromSystemCheck_DG_TestName_lbl {
                get {
                    return HNCCCCAGMBDBOMBPJBBKGLKNBLHOGEBKMEGG;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_SupportPackage_SupportPackagesFromSystemCheck_DG_Time_lbl {
                get {
                    return MHDELDCHKKILDKLKDMBFGCGGIPGBLHNJLFAM;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleShootingTests_Advice_lbl {
                get {
                    return PKMMGGMOGDFIPOIDGBDBKHKHJCFAKBGKAGPB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_ApplyVacuum_Button_lbl {
                get {
                    return GLLAMHLOCDAGHEFPHJLIBMGHCKHCDKGDMENN;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_CurrentCarriagePosition_lbl {
                get {
                    return LCNEGOGNCDKELJHCPEIBFECKPGAAPMDDECJB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_CurrentPinchValvePosition_lbl {
                get {
                    return MFOHFHEICHLDDLIOJKKFCFKPDNDFEAJDBFIN;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_CurrentPressure_lbl {
                get {
                    return LAKCLPFAOCLJCCPLAPNBGJOOIKFHOMHALLBB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_CustomPressure_lbl {
                get {
                    return JNLICPMMGFHLNDOPIKHHDLHOBEGHLEIIHJKP;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_DG_Result_Header_lbl {
                get {
                    return PJPHCKIGJMOMBINIJFOPAKONBOFMLPGEAABM;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_DG_Status_Header_lbl {
                get {
                    return FOPHEJOCOOEKKOBDNBNLDIDHALMGLDDFGDMH;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_DG_Test_Header_lbl {
                get {
                    return DMOOOJODBANIPIMKAIJBENAIFPNKHPIJMANI;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_Elution_Button_lbl {
                get {
                    return LKILDJIBKMIPJAPLEAFHAKACKOMOFGGFAINC;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_Home_Button_lbl {
                get {
                    return BPCPBLJAIMEIEGBAIAHMILPDIHJNFLJPNHLK;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_lbl {
                get {
                    return NENBLAHCJOFHEGDBKFBKECFCGJIBFNACLBMF;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_PumpEffort_lbl {
                get {
                    return CIBBNDCDABHFBGIEDMNPLKIHBGCIDGAFCDME;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_PumpState_lbl {
                get {
                    return FJLMGHKILABGEDEPEFOMCNMHNCMMALAFADJK;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_Run_Button_lbl {
                get {
                    return BDGEAPBEBGPACHNLPENODOIPMBHBMJKLOPGK;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_Stop_Button_lbl {
                get {
                    return IKLBPLPPIBAPMNNADADDELLFJPMCACCMHOKL;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_StopVacuum_Button_lbl {
                get {
                    return OJGDFHIPHKJCHAIEJEPLJEOOHJDEPFNIBNOA;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_TargetPressure_lbl {
                get {
                    return DGNHFCNJJFIJBJEOGKIAKCFHBMIKJHHBOLJA;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_TroubleshootingTests_Waste_Button_lbl {
                get {
                    return BLNGIEHIEIPOJKACGCMIFFMKNIOMOANOIKKA;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_UnJam_Axis_Information_lbl {
                get {
                    return DEBBGLOGACKMMJOEGIMHFGMBANDLBIEJCNOL;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Service_UV_Lamp_StartAndShutDown_btn {
                get {
                    return GOJALJKHALILGGPKFHKLKCLPIPJIIFOGPHBC;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StartRun_btn {
                get {
                    return BICNJBNIDNHOFPPGKAGLEMDAIALHNPFJDIIP;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StepLoss_AxisFailed_Body {
                get {
                    return JAJHPBEIOGDNDCADFNIGCDHCJMKOIBEMNMND;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StepLoss_ExceptionFailed_Body {
                get {
                    return AMAIBGOAFCBONNFNHAIILHEGKBFNCPHLGGOE;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StepLoss_Failed_Body {
                get {
                    return LFNNBHNCMLPMHFOLGNIPJNBMBIIDLIFCANNI;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StepLoss_InitialState_Header {
                get {
                    return BHBCHAANENBOHACGENCJGNFJOFNPKDHGFBKB;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StepLoss_StoppedTemplate_Body {
                get {
                    return IPOELKFINFGKCDPOHFFBILELCJADFCJODCPA;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey StopRun_btn {
                get {
                    return KGBLNPENLNBFLHNGOPHNFEOMMIJCDHAJEPPI;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey SupportPackage_SaveDialog_Caption_lbl {
                get {
                    return ILHAIMGECJFLJEHPLEKCIGDJEOELCDGIAFHN;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_ButtonInfo_lbl {
                get {
                    return FCJMOFKCJJJDOCDPPBDANOFMFDIMDKCFADFN;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_ChannelingBlockTestInfo_lbl {
                get {
                    return ABCANNNDGCNNHGNMKKDFIIOGDHJCNDPDDOHH;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_DialogHeader_lbl {
                get {
                    return AEAKNBIKGEECCELJOHBNOPDLMFBKLCJEAKFO;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_ElutionChamberBleedDownTimeInfo_lbl {
                get {
                    return GKMALIDFBLLLLIPIIMFEHALEENGGDDBJCDFM;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_ElutionChamberClearanceTestInfo_lbl {
                get {
                    return FGPFLEFDKJKLOJILIHHHLFHANFHFKNMKOKBE;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_ElutionChamberVacuumTestInfo_lbl {
                get {
                    return AMGHADDJDLENGHHIMIKIOKJHOIGNNDAEKCEC;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_OkButton_lbl {
                get {
                    return FBPMIELIHLADBFDFAFMALGFNHADEMCGJPAEG;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_OpenCircuitTestCompletelyLoadedInfo_lbl {
                get {
                    return AGHGKGDJGKGNAJEEEFCHMMOANOFBNLLLJMFP;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_OpenCircuitTestInfo_lbl {
                get {
                    return MCAMIAOGMBAPAFGBAIKCLFCOIJNOBHEHOAED;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_PlateDetectionTestInfo_lbl {
                get {
                    return CEFHLPHODIAOFLFNCCBBALDILOADBGGPGCIN;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_QIAplateSealingOrPlateDetectionTestInfo_lbl {
                get {
                    return CLKOIKNBFNGJPFMFJFIMKLIEGGIOOKKDAJOK;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_SkipTest_Btn_lbl {
                get {
                    return JBOHDPFMJDLOMANNNFLOPDPLBDDEINPMNJDE;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_StartTest_Btn_lbl {
                get {
                    return CIHNNODCKOBJOJPIIGCLLJMEFPOGMFKDECBG;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_Stop_Btn_lbl {
                get {
                    return PFNBDOOPBELCLCKJNCGNOGOBHOBCGEMAEIMO;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_TransferCarriageMoveTestInfo_lbl {
                get {
                    return BHCGGPHLCHOEHKDCJBBKLPDMFKMKGEECALNK;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_TransferCarriagePostElutionShakeAndMoveTestInfo_lbl {
                get {
                    return OFONLOFCGLDEDCHFHLCFOAEIICAIFADNPMGE;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_VacuumCalibrationAndTransferCarriageSealingTestInfo_lbl {
                get {
                    return MCGINJCCAAADOCDGAKOAMPINPOFEPIOPIFKD;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_WasteBottleAndPolycapFilterSealingTest_PostTestInfo_lbl {
                get {
                    return GICDBPIPEIIGKPAIFDHAEOKBHHJGFMLFNJPH;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_WasteBottleAndPolycapFilterSealingTestInfo_lbl {
                get {
                    return NHMDIFKLNECEDBCMHOKPCICDLHFGNOBEGCGP;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_WasteChamberBleedDownTimeInfo_lbl {
                get {
                    return IEKJJDFHIFBPIMAFOPAILNFOFDABKAHNNLAI;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey TestSetup_WasteChamberVacuumTestInfo_lbl {
                get {
                    return IMPHDKDIGGGCMHBNMKHACKHLBOJKIDLDAIII;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey UTCDateFormat_lbl {
                get {
                    return MDDNCLOANMMAJAAKCINHMMINPHHCNACKMHNO;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey UV_Lamp_StepLabel_lbl {
                get {
                    return OBOIPMMJCIMAOGFFGIGECKJAJONDBEMHJKBD;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey UV_Lamp_ViewModel_lbl {
                get {
                    return LHNDEKICNGHIOCCBNCNGLABANMBICGPJCJIP;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey Warning_lbl {
                get {
                    return JDJEKDDJBDHNGIIFFEPLOCHAODJNCPPEHGMN;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey WarningDialog_lbl {
                get {
                    return IPFEHOANPHJHMNAKMCNKIHMGEIBFECKMCEAD;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey XAxis_lbl {
                get {
                    return OBJNAHONIAMNPHJGNCBHFIBCBMIKOFKDBKCL;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey YAxis_lbl {
                get {
                    return HKCCKOHCPINPEMJAKMOGFKOFHAPPPGJECLNL;
                }
            }
#pragma warning restore 0436

#pragma warning disable 0436
            public static MessageKey ZAxis_lbl {
                get {
                    return JCHLHEPFJFABGNGABJOMDBCFABLEOEEFFJNL;
                }
            }
#pragma warning restore 0436
        }
    }
}
