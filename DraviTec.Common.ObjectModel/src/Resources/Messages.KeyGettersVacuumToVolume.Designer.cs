namespace DraviTec.Common.ObjectModel.Resources
{
    /// <summary>
    /// Message class for module: DraviTec.Common.ObjectModel
    /// </summary>
    public partial class Messages
    {
        public partial class MessageKeys
        {
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumErrorMoveCarriageManualInteraction_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.EIKDOLLGAPCNHJHGGPMDGNCFIBJGHOPFHPEF; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotEstablished 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MIKDOJFIMDDEJELOMKHAFLPLHIGCODPPKPHI; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotEstablished_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.POMDGFHOMJBJFCIFOPPJGBLPPKFDGIJENFHM; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotEstablished_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BHICMFEPFJPNOBAPLMPHBCODOMBBLHHIEHEP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotEstablishedManualInteraction 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BIIBKKPPKOINFFJHNNECADOKCFLNOOFGLCCB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotEstablishedManualInteraction_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.HAMGFLDLAOHMJGLLLMICMNJBOAMICPJHNHDG; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotEstablishedManualInteraction_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.GNIDNCFKNMNJNNAFAALOHEMKJIIPMBONAIIB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotRelease 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.EIDEIJGAJNHLCOBOLHAOOCEFJEGJFFNFLIOL; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotRelease_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.FFNGFIPHFEBAKKLIEMLHIKNMAPMJOACNPOIJ; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotRelease_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.KIHHKIJOEDLDGGBJMLKEIKLKEDBDGHJLHPGM; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumOffCommand_ToString 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.LJPEPHNHAJLEBIKAEMIAHKFNEBMFLBBNGCLL; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumStatus_capt 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.JBFELFJDGDFMCOCFGDHOADABFMKIBHIFBNJJ; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumStatus_help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.PGPPABJGGFNOKPNFOCONBAKBPBNMKKEDECNB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumStatus_msg 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BPAEMOAGLHNALGEIJLMEGDDKICJOKDHEMNAP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ValidateRunscript 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.FKCCEJJCEFNPGDPEEIDLOMAOPHHFPJDEIIIJ; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ValidatingMandatoryCalibration 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.ECOOOBPPIPCELBBGJNCPFDKFDAGKKDIDJCHP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VolumeGreaterThanTubeCapacity 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.PCLLBODKECPNDPONOMGCIGOIGOLCEENAJJLH; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Warning_RefillTips 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.KOOOGLALDCJOACHJAHFDDDKDMJHOHOIPBMJC; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Warning_RefillTips_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.JMBBMIALFDCGGFNKOJENMIAJMPPIPBMANNIL; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Warning_RefillTips_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.FNOEEMLNINGFIIOHJHMFPLPKFBAKDLLPFBBC; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WasteBottleFull 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CCMNIAAKMICMNHCMMMGDCMLOBHLHLIBMHLNN; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WasteBottleFull_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.NFCFPGACEGOEFMAOJPJEBCACBHIIKJFMGFLB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WasteBottleFull_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.LNLMAEDJIMHOFOLDIDKEDNEJNMPEHCCGHEHP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WorktableCannotBePlanned 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.AAMHJPMNKALAKIMEEACDIFHIMDFBDEFDKAFL; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WorktableCannotBePlanned_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.HDKOKPJIBKDHMLGPBDECJKIIICOJNFPHFOIN; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WorktableCannotBePlanned_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MCLINGMDOHGGIKAIPBNAPIFHOLFHJFMINBFP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WorktablePlanningFailed 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BBNCOMMBNMCLLBHBHCLIPBJBMMIGFFNLBOPN; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WorktablePlanningFailed_Caption 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.EMEAGCHFDBHEAKMBCNLPBJCIDDLEENENCCHF; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WorktablePlanningFailed_Help 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.PAIFGOHJIDDFDKJEKJJIJHLEOCNAOLIEJAMJ; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongUserMessageId_err 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.PKANBFBAOLKKFDFBOPFFLCKFMJMLLGECLKMP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DistributeBufferToOutputPlate 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.KBPCILHIPHCHPMGGOAAALBNGGAJMJGPMAMFP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DistributeDilutionLiquidToOutputPlate 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.IBNEFCFPABEHFHFOJFCIIHHANLKDOGMPNIEB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DistributeMixesToOutputPlate 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.EFOEJICPPDJLACFLAEEIGGKHKCFDFKNFOEIB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DistributeToAssayPoints 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.AJFCBNEAPOOIMHAHELHJCGKBCGJKAAGHKMNB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DistributeVXL_ACB_SampleToOutput 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.HNLHAOJIFDHLBJIBAMOMIHFAHNEKMEMLKMHB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DummyMessage_1 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.NBJHBCAMGCFJNMAAELIOBMONMCOOFBCOHEJE; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DummyMessage_2 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.JBDKFKALHFFNJKPODGDBGOPLFMJAOIDGCHMB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DummyMessage_3 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.KMONKBDHCAPIPCNILBBFGNFOPODJKJHGBGPC; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_Experiment 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MLJNIKFHNOLMPOAGCJBFPDPPNIDIMLAGOHMG; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_Installation 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MDDFBMDPDJPLMHJKNKIDICABLGOFHHMNNAOG; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_None 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.GADAGPIEOLABNJONIEEGIOMNGHCPFCAPAMBD; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_Profile 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.AGOPJEBDLKONHAMIANMJBNBKBAJFEDDEBIAJ; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_Session 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.AKELHCBNBBPAKIEICJMIOFBNMEEPJHAEGEPK; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_Settings 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.DFAPHFAMPKLLCNHJACANENMBAAJHKFMNEECP; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_System 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.KCFPHBOLKKBMPHEMJHHJHFGEHHBCBAOMHPJM; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_User 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.EBANEGFAHGIENEKIDJAFHEAOBHOEMCFIILGN; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_AuditTrailContext_Worklist 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BGDGDMIMDLOGNAJLPHFPCEKEFGONNLIOBILD; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpMessage_dummy 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.IGMPBPDKIMJMHKPKHGOJJJKCBOFEANPGHJEG; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey InSimulationMode 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.JKLNNJBJFNJLALLCMKGGJMLOHCBNDLNCBLBA; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LogMessage 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.APDJKDPDCBJCJCMOOGHMOGOHPGLFIPBFJNMI; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ManualTask 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.HMDDMEPDGBDOCLEHPFMDOFPLJLHINMEDINIE; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey NonContinuationLogMessage 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.GAIEMBCIBGCOMDJFLOFFPIGJIBPBGMEHGFLD; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Position 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MCPNMKOIBNENIKCFKOKEDNMGCDGGKHKFPKCN; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PrepareDilutionPlate 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.JAFPAOLPKKFBAMMPOCMJFHFFHFMGJCBLNCCA; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PrepareMixes 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CGILNAPJFIHFEKBNBACAJGPNEGHKBJEMEPOH; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PrepareStandardSeries 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.JJBJLKJEBDHHAECBDGNOCDFAPOIPLHFDKNEF; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ReactionMixBase 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.EKHJNJLKKBBMHDOHKLCKCILABGCFBNCNBOBF; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ReactionMixIC 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.FIDBOAAILDDOGHAAFKNGPIDBDHLOEMIHAINH; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ReactionMixRT 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.KGJLCOKEKGEACGDJMNECNFBLDJDNGAIMFEEI; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_CurrentEdgeForCommand 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.GDLDMMOIMOGIIOGONNKJCBPKMGKMPPBNOPHJ; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_NoMoreTips_msg 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.FEIKGHKACMBBJIEEMCNEKAIPKKIAGNILNLPL; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_Task_Finished_msg 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MPCIMLBNOCNHMGGIOKIGEDEJHKOLECKJGGKL; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_Task_Started_msg 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.DMDLGGDBHICBKMGHHLAEGOKAGOENNADGNGIK; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Service_Maintenance_AckViewTask_EmptyComment_msg 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MHICDPILDJLBBCOMBJLJJDFDHCLEHAFNDAOI; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SocketPosition 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.ELNKAJDOBPFNICGAHFBLIEEKBIHICOHOMEGF; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardSeries 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.GDMNLANBHMHLFMIIDDKEMODHKNLMJEJPNAMC; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SwitchHEPAFilterOff 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BLPNICLOCJONKHKAKBIIPKOICJCFLNGDPFOI; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SwitchHEPAFilterOn 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.NLMLNJCBPBKJNLMCMAOAGIOOAOHEDOKGMHBC; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SystemTest_Stopped 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.OHNLALKFIANIMNLOOHDJLKPKFKJFMCGGIILB; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TargetReactionMixes 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.BOOKMGFPDKBPINGLALPGAICNACGFAKIKPOHH; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TestName_WasteBottleAndPolycapFilterSealingTest 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.MGELIJBAJCEMNPHDPOBGBBAJLCCKJNBCIJNF; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Vacuum_Pressure_Test_Falied 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.GGBGGJMEEHIDAEPDGOOLADPNFIEHKIGECKJH; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey VacuumCommand_VaccumOFF 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.IADKJIOBBAFBBLJCFMCKFFLPCGIAPHOCMEBD; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey VacuumCommand_VaccumON 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.HNHEKBDCGBKAPEKKOBMCKOKAHGHMJAINFOPH; } 
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Volume_Has_NegitiveValues_msg 
            { 
                get { return  global::DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.DNFPCPBEFFOLKIDBIEMLGHLKFKHLJJNGCCBH; } 
            }
        }
    }
}
