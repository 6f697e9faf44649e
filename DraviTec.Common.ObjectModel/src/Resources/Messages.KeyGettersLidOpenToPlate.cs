namespace DraviTec.Common.ObjectModel.Resources
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;

    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Strongly-typed resource utility class that provides message keys for the Messages resource file.
    /// </summary>
    public partial class Messages
    {
        /// <summary>
        /// Class that provides the message keys that are used to look up and access localized messages from a Messages resource file.
        /// </summary>
        public partial class MessageKeys
        {
            /// <summary>
            /// Localized resource similar to "Open Lid (Lamp) caption."
            /// </summary>
            public static MessageKey CoreEngine_LidOpenIdeal_Caption
            {
                get
                {
                    // The getter has no logic of its own. It hands back a key that is stored once,
                    // so every read returns the same MessageKey and callers may compare keys or
                    // cache them.
                    return FLGKLIFFHGHIBBEBKHOAKCAMBGMDDMHPLFDG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Open Lid (Lamp) help."
            /// </summary>
            public static MessageKey CoreEngine_LidOpenIdeal_Help
            {
                get
                {
                    return KBCKEHLEFPHLPPDPPFBJHADLBNJONJCBDBMC
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Waiting for 3D-gantry."
            /// </summary>
            public static MessageKey CoreEngine_LiquidHandling_AttachTip
            {
                get
                {
                    // This key is named for attaching a tip, but its text is a waiting message.
                    // The key name is what selects the resource, so callers must use the name and
                    // not search by the displayed text.
                    return MPFIDFJEGDFJHOFKEBFDKNFFFBDJENNHFKHD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "LiquidId: {0} not present at well: {1}".
            /// </summary>
            public static MessageKey CoreEngine_LiquidID
            {
                get
                {
                    return MOIJCJEAJLKJMNELFJPIPCHCGNALJPCLCLDN
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "aspiration or dispensation lower than tube".
            /// </summary>
            public static MessageKey CoreEngine_LLAboveTube
            {
                get
                {
                    // The text and its caption and help below describe the same condition, but
                    // each is looked up through its own key. Changing one of the three does not
                    // change the others.
                    return GDLIOANOJOEEDDIEOKMNOEBJBNKLCPLLAKGD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Invalid min liquid level."
            /// </summary>
            public static MessageKey CoreEngine_LLAboveTube_Caption
            {
                get
                {
                    return CKBIBPDGHKCDNAACBICEMPEFHNMFNMGKFPFK
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Min liquid level must be higher than lower liquid level."
            /// </summary>
            public static MessageKey CoreEngine_LLAboveTube_Help
            {
                get
                {
                    return JFBIHILIDPCDCPLJKDBIJCPBCGEKHODANHEP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mandatory calibration parameter missing: '{0}'."
            /// </summary>
            public static MessageKey CoreEngine_MandatoryCalibrationMissing
            {
                get
                {
                    return CAKAEBBGOIGELGKLFOPAHEPEHONHIBPDEMON
                        ;
                }
            }
            /// <summary>
            /// Localized message similar to 'Mandatory parameter: {0} is not specified by user.'
            /// </summary>
            public static MessageKey CoreEngine_MandatoryParameter_UserMessageId
            {
                get
                {
                    // The resource text has one placeholder, so the caller has to supply exactly
                    // one format argument, the missing parameter's name, when the message is
                    // formatted.
                    return BDAFMOANONNHPEKPPDEALCNKINGAOGIGDLCP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MarkedWell {0} is not available"
            /// </summary>
            public static MessageKey CoreEngine_MarkedWell
            {
                get
                {
                    return PPEPAOIGCIHEOJAIAHIJLNFGONOEODICOEPE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Well must be marked available."
            /// </summary>
            public static MessageKey CoreEngine_MarkedWell_Capt
            {
                get
                {
                    return HOBOPNNGFJMFDGJFOICKBOHBPGECCFNDDAFP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "You cannot perform an aspiration unless this well is first marked as available.  Please mark this well as available and request the sampling job again."
            /// </summary>
            public static MessageKey CoreEngine_MarkedWell_Help
            {
                get
                {
                    return PKJBILEJGIKNLPKMGPJFEKAELBBJMAPAGPBH
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mark sample transfer finished."
            /// </summary>
            public static MessageKey CoreEngine_MarkSampleTransferFinished
            {
                get
                {
                    return CICHBEFEMEKFGDLLOCLIJHCMLOGPFEJFBJMG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mark sample transfer  finished".
            /// </summary>
            public static MessageKey CoreEngine_MarkSampleTransferFinishedCommand_ToString
            {
                get
                {
                    // This text differs from the one above only in spacing, yet it is returned
                    // from a different field. Callers building a command's display string should
                    // use this key, not the status key above.
                    return HPDOAHBHGFLNHEGGGMOKKLKHKIOFJIJJJGGM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "In the PostAspiration mode you must specify at least one of the following: PostAspirationDelay, PostAspirationEjectAirCommandGuid or StackMoveCommandGuid".
            /// </summary>
            public static MessageKey CoreEngine_MissingEjectAirCommandForPostAspirate
            {
                get
                {
                    // The four "missing eject air" keys that start here share one sentence
                    // pattern, but each returns its own field. Only the key matching the active
                    // mode (pre/post, aspirate/dispense) gives the right parameter names in the
                    // message.
                    return ILKGBJAPKGHEDAHFCKIGECBIAEMBDGGOPHEN
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "In the PostDispense mode you must specify at least one of the following: PostDispenseDelay, PostDispenseEjectAirCommandGuid or StackMoveCommandGuid".
            /// </summary>
            public static MessageKey CoreEngine_MissingEjectAirCommandForPostDispense
            {
                get
                {
                    return IFABLIEFAPOFIGFJIGBHLMDDEMDNCDMFNKGE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "In the PreDispense mode you must specify at least one of the following: PreDispenseDelay, PreDispenseEjectAirCommandGuid or StackMoveCommandGuid".
            /// </summary>
            public static MessageKey CoreEngine_MissingEjectAirCommandForPreDispense
            {
                get
                {
                    return MBMHNFHJELCDAKNHFCOCOINPHJJILLNJJEKF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "In the PreAspiration mode you must specify at least one of the following: PreAspirationDelay, PreAspirationEjectAirCommandGuid or StackMoveCommandGuid".
            /// </summary>
            public static MessageKey CoreEngine_MissingEjectAirForPreAspirate
            {
                get
                {
                    return KNNLBBKEGHPHKILIMJCEFKOPEPIEOOCKLAHD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Make sure that a filter plate is placed on plate trolley."
            /// </summary>
            public static MessageKey CoreEngine_MissingFilterPlateOnSocket
            {
                get
                {
                    return OLOCCMDEKFPJOJIBDFOGOIPIMLFOHLABKNMO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "&quot;TipType: {0}&quot; capacity is not present in TipTracking data."
            /// </summary>
            public static MessageKey CoreEngine_MissingTipCapacity
            {
                get
                {
                    // The resource text begins and ends with an escaped quotation mark, and it
                    // takes the tip type as its only argument.
                    return INHCPHFBMMBGBIONPKCODCEHFIJLFOEODPOO
                        ;
                }
            }
            /// <summary>
            /// Localized message similar to 'Mixing cannot be PostAspirate, since WellAspirationPosition is already used for Aspiration.'
            /// </summary>
            public static MessageKey CoreEngine_MixCannotBePostAspirate
            {
                get
                {
                    return FGPNMPEKEGCPBHOLDJEGNPPJHEEBIOIIJCMA
                        ;
                }
            }
            /// <summary>
            /// Localized message similar to 'Mixing cannot be PreDispense, since WellMixingPosition is already used for Aspiration.'
            /// </summary>
            public static MessageKey CoreEngine_MixCannotBePreDispense
            {
                get
                {
                    return PKJDKJFHKCEBAFGDDCDENPGEFBPELDEGABMG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Liquid {0} is not present at position {1}."
            /// </summary>
            public static MessageKey CoreEngine_MixCommadLiquidMissing
            {
                get
                {
                    return GLPDKJLDAKMKPFJPHNDPIHBLNAJKOHCPFFLP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MixingRepetition"
            /// </summary>
            public static MessageKey CoreEngine_MixCommand_MandatoryParameter_Repitition
            {
                get
                {
                    // These four keys hold bare parameter names, not sentences. They fit the
                    // single placeholder of the mandatory-parameter message.
                    return BBJHGCKALMHNHDJPJOOAHFNKAOHPCGHEPNNP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MixingSpeed"
            /// </summary>
            public static MessageKey CoreEngine_MixCommand_MandatoryParameter_Speed
            {
                get
                {
                    return IDIBCHKIOPFMHFABLBMMKBLGIDDLMOILJBAP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MixingTipType"
            /// </summary>
            public static MessageKey CoreEngine_MixCommand_MandatoryParameter_TipType
            {
                get
                {
                    return HOADFECOFOFAHCEALCKLCOEFDDIFGHHJOIHB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MixingVOlume"
            /// </summary>
            public static MessageKey CoreEngine_MixCommand_MandatoryParameter_Volume
            {
                get
                {
                    return PABCGHAPKPEIMPNBNFLKIHECHCENCKJKAFAL
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Condition not satisfied: Mixing.Speed = [Val ?&gt;= 15.0?] and [Val ?=&lt; 1000.0?]".
            /// </summary>
            public static MessageKey CoreEngine_MixCommand_SpeedError
            {
                get
                {
                    // The displayed bounds, 15.0 and 1000.0, are part of the resource text only.
                    // Changing the limit enforced elsewhere does not update this message.
                    return BDBHNBGLDEACHAPIBIKBFLAFIOOGCKOCKBNP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MIX -- -- -- -- -- -- {0} -- {1} {2}"
            /// </summary>
            public static MessageKey CoreEngine_MixCommand_ToString
            {
                get
                {
                    // The dashes are fixed columns in the command listing, and three arguments
                    // fill the last slots. Keeping the same layout in every ..._ToString text
                    // keeps the listed commands aligned.
                    return EFGABDFMKGMALFKGEJMKAKINMINEJIPNKJEI
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mixing Liquid At Well="
            /// </summary>
            public static MessageKey CoreEngine_MixingAtWellIdentifier
            {
                get
                {
                    return ECAMIOLKPPLAICKFGCDCEMIBICIGEHLLEIAH
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mixing Liquid At Wells={0}"
            /// </summary>
            public static MessageKey CoreEngine_MixingAtWellIdentifiers
            {
                get
                {
                    return NNIKPINLIDAMPAIHNHCJOBNCGKHFKMNJFBAN
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mixing Liquid ID="
            /// </summary>
            public static MessageKey CoreEngine_MixingLiquid
            {
                get
                {
                    return DAENBNNACKLNMPLNGEFDILLBAMCKJGJFPNLP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Condition not satisfied: Mixing.PositionMM &lt;= 121.97"
            /// </summary>
            public static MessageKey CoreEngine_MixingPositionOutOfRange
            {
                get
                {
                    // The limit of 121.97 appears only in the text. It has to be kept in step with
                    // whatever check raises this message.
                    return GBMPAMKHDGDNODFGELLDDDDGEOEFCGNACCEI
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Condition not satisfied: 'Mixing.Volume &lt;= TipCapacity'."
            /// </summary>
            public static MessageKey CoreEngine_MixingVolumeError
            {
                get
                {
                    return CMIENOOAKCKBLENLBBKIPONLFPMKKLJIHGIP
                        ;
                }
            }
            /// <summary>
            /// Localized message similar to 'Tip capacity for '{0}' should be greater than zero.'
            /// </summary>
            public static MessageKey CoreEngine_MixTipCapcityShouldBeGreaterThanZero
            {
                get
                {
                    return FOFBKOLPPPEHBDPLMBNGHEAPNBFBLGHGBBEF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "You must specify the carriage position."
            /// </summary>
            public static MessageKey CoreEngine_MoveCarriage_MandatoryPaarmeter
            {
                get
                {
                    return OJHJFGMPDFHILBELCOBPAEIBHMJENIIIDFIE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "MOVECARRIAGE -- -- -- -- -- -- {0} -- -- --"
            /// </summary>
            public static MessageKey CoreEngine_MoveCarriageCommand_ToString
            {
                get
                {
                    return HFFMOHOFFNIPBKGPDFBAIIJKNEPBINLKJHMM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Musti dispense port and left pinch valve position must be specified"
            /// </summary>
            public static MessageKey CoreEngine_MovePinchValve_MandatoryParams
            {
                get
                {
                    // The next getter has the same summary text but returns a different field. The
                    // two keys may carry different resource strings, so choose by key name.
                    return MAMEFHENFGCNLCLLAFKHOJDKBKCLGKCMFKIA
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Musti dispense port and left pinch valve position must be specified"
            /// </summary>
            public static MessageKey CoreEngine_MovePinchValve_WrongPositions
            {
                get
                {
                    return FEIPJAAKBIMBALDPEEJEFNCANOJFPBPJBEMP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Home"
            /// </summary>
            public static MessageKey CoreEngine_MovePinchValveCommand_Home
            {
                get
                {
                    // Home, Left and Right are single-word labels. They are meant to fill the {0}
                    // slot of the pinch-valve moving message rather than to stand alone.
                    return JHHMLNHMLIEHLFJLFOOANOEPMKFMFEEJDFKL
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Left"    
            /// </summary>
            public static MessageKey CoreEngine_MovePinchValveCommand_Left
            {
                get
                {
                    return MHKLCNMPBIDJDBDMKMABDEFDMNKFLJHKAHAM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Right"
            /// </summary>
            public static MessageKey CoreEngine_MovePinchValveCommand_Right
            {
                get
                {
                    return NCAPINCKIIDOPBBCBGOOHPAEECGAJAIBPHFM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot reach to well {0} due to unavailability of suitable liquid adapter."
            /// </summary>
            public static MessageKey CoreEngine_MoveToWell
            {
                get
                {
                    return GDHOLPONLLPBACDFBMJFAIKMNJKOLLMCLAME
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Moving carriage to {0} position."
            /// </summary>
            public static MessageKey CoreEngine_MovingCarriage
            {
                get
                {
                    return OMJDKGAFJDDMDICILHJBHPDKHPDONKDLBPHD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Moving Musti dispense port and left pinch valve to position {0}"
            /// </summary>
            public static MessageKey CoreEngine_MovingPinchValve
            {
                get
                {
                    return JFAEILIMPOEMEDAJDJLINADNJKLNEEDDNHJG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Multiple liquid is present at same aspiration position {0}."
            /// </summary>
            public static MessageKey CoreEngine_MultipleLiquidIdAtSamePosition
            {
                get
                {
                    return CHDAEGCMEMFBOECGFJMPIADIDBLKIOBKCCAP
                        ;
                }
            }
            /// <summary>
            /// Localized message similar to 'The duration of the pause must be positive.  A negative value was specified: {0}.'
            /// </summary>
            public static MessageKey CoreEngine_NegativePauseDuartion
            {
                get
                {
                    return IGKHPCCHGIGJABMKHGLPDBEOOFJIJOAJDDMK
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find adapter for tube serial {0}."
            /// </summary>
            public static MessageKey CoreEngine_NoAdapterForTube
            {
                get
                {
                    return LBHKEKPDDGOAJPHFJMNMBIPGPPDFNPBFHHAP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find adapter for tube"
            /// </summary>
            public static MessageKey CoreEngine_NoAdapterForTube_Caption
            {
                get
                {
                    return FKLDDKDNKMBLGJMNAGLKFIHAFCNMHFJKKIOK
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unable to find adapter to handle tube with serial number &quot;{0}&quot;."
            /// </summary>
            public static MessageKey CoreEngine_NoAdapterForTube_Help
            {
                get
                {
                    return LJINOMFIGFJFDCEMDOIOPHNPJPJCMLFEFGBG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No instrument connected"
            /// </summary>
            public static MessageKey CoreEngine_NoInstrumentConencted
            {
                get
                {
                    // The message, caption and help form a set for one dialog. Message and caption
                    // share their text but use separate keys, so each can be localized on its own.
                    return IELLDBAHKHJGBDEIHJOFKBAILNKEAFCJDEFJ
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No instrument connected"
            /// </summary>
            public static MessageKey CoreEngine_NoInstrumentConencted_Caption
            {
                get
                {
                    return PLEJHIBCJGPBKJFLEGOJJHFDCCJMOLNMBNEM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Your instrument is not connected."
            /// </summary>
            public static MessageKey CoreEngine_NoInstrumentConencted_Help
            {
                get
                {
                    return AMIBDCBODDELLLCMBJCIADNEJIANOLIKPIPB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find instrument"
            /// </summary>
            public static MessageKey CoreEngine_NoInstrumentFound
            {
                get
                {
                    // The same message/caption/help split applies here. The help text names a
                    // 'Cancel' choice, so it should only be shown where that choice exists.
                    return OMGOMGMDFNPEAHLPKHNMGFGBGEJIHCCHKLAP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find instrument"
            /// </summary>
            public static MessageKey CoreEngine_NoInstrumentFound_Caption
            {
                get
                {
                    return HFPOGDMDBLAEANDDPOPFMNENENDGOLCIMOGG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No instruments were found on the network.  Ensure that your instrument and computer are both turned on and connected to the same network.  Click 'Cancel' to abort the operation."
            /// </summary>
            public static MessageKey CoreEngine_NoInstrumentFound_Help
            {
                get
                {
                    return FPCLCCOEFOAILEFNMOEKHOIPFNNIPBIKNDBA
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Liquid ID {0} not found."
            /// </summary>
            public static MessageKey CoreEngine_NoLiquid
            {
                get
                {
                    return ICEGKCPJMPDKFJBIONKMKOLGDALFFIKPNGAE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Liquid not found"
            /// </summary>
            public static MessageKey CoreEngine_NoLiquid_Caption
            {
                get
                {
                    return KLEGGKBFKBHGGHOPCNNMLPAJCEMDNAAAJKHE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unable to find liquid type with identifier {0}."
            /// </summary>
            public static MessageKey CoreEngine_NoLiquid_Help
            {
                get
                {
                    return IKNJLLDADJCLFKBBODLGPKGAFPKDFABFLPBO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No Well postion is assigned to source or destination location: {0}."
            /// </summary>
            public static MessageKey CoreEngine_NoPositionAssigned
            {
                get
                {
                    return EBHAAHCBKDBIIJGFPDDMBLFPDLAIFJKLHKAH
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No suitable labware"
            /// </summary>
            public static MessageKey CoreEngine_NoSuitableLabware
            {
                get
                {
                    return GINLACCHEFKBHMKDGBMLEECNDBCKMPBMMIGO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No suitable labware"
            /// </summary>
            public static MessageKey CoreEngine_NoSuitableLabware_Caption
            {
                get
                {
                    return BOBBPCAJLHEBPMGKJKGJFIBBCFHFIAKAOOFA
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Please check with system administrator."
            /// </summary>
            public static MessageKey CoreEngine_NoSuitableLabware_Help
            {
                get
                {
                    return EOKHIABJBLOHLMBOPCPACNKDBNLCKLPIOAOB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Number of suitable tubes {0} is less then required tubes {1}."
            /// </summary>
            public static MessageKey CoreEngine_NoSuitableTubes
            {
                get
                {
                    // The text takes two arguments in order: the count of suitable tubes first and
                    // the required count second. Swapping them would state the comparison
                    // backwards.
                    return DJDMHHGFMBJGIJNFJALHJMDHFIHGGOGEGMLL
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No suitable tubes"
            /// </summary>
            public static MessageKey CoreEngine_NoSuitableTubes_Caption
            {
                get
                {
                    return AODJGMEAMAIDDPBEMCEDHFKAABLAKHDBPPIN
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Please check with system administrator."
            /// </summary>
            public static MessageKey CoreEngine_NoSuitableTubes_Help
            {
                get
                {
                    return DEIDKGGBIHJEFDDAHMBGDJGFLIAEEPJIIJKF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Not enough liquid"
            /// </summary>
            public static MessageKey CoreEngine_NotEnoughLiquid
            {
                get
                {
                    return CADIDEEDPEECILHJHGPMKAIHPOPLLOJANHNF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Not enough liquid"
            /// </summary>
            public static MessageKey CoreEngine_NotEnoughLiquid_Caption
            {
                get
                {
                    return PHHKHHJJMHGAEOGDAAJANAELKPHJGGIDBBNF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Please check system administrator."
            /// </summary>
            public static MessageKey CoreEngine_NotEnoughLiquid_Help
            {
                get
                {
                    return BNPGKJBEBIMJJNMEHPABHBJEAHNILEKNGBJI
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No tip found"
            /// </summary>
            public static MessageKey CoreEngine_NoTipFound
            {
                get
                {
                    return PFMLALLPDPCDIOJPLNJFAIADJHJCFPHIOCND
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Tip Rack"
            /// </summary>
            public static MessageKey CoreEngine_NoTipFound_Caption
            {
                get
                {
                    return OMHCGIFPJDPKHMOFOLDDHEPLOABCOCKPHKPD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Please load tip type '{0}'"
            /// </summary>
            public static MessageKey CoreEngine_NoTipFound_Help
            {
                get
                {
                    return EFJEPFHFEPNAOLLPNDHFBBHEHCIBLAJFBAGI
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unsupported input plate"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitableInputPlate
            {
                get
                {
                    return BGAFMJPPACHIEKGNNLAKJFIJAFINBKANOPFM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unsupported input plate"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitableInputPlate_Caption
            {
                get
                {
                    return OIEKFPMBOLONHBBLMHDJIAKFFFMHHCNLBKJA
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Supported plates {0}."
            /// </summary>
            public static MessageKey CoreEngine_NotSuitableInputPlate_Help
            {
                get
                {
                    return KPCFJJJGEKIIKJHEHCONPDJAFPAHIFGDKGIE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unsupported output plate"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitableOutputPlate
            {
                get
                {
                    return IBHEFCDIIAJHBELCHOFPBNCFOPEFGFKIFBKP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unsupported output plate"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitableOutputPlate_Caption
            {
                get
                {
                    return JLFHKJCIMGCFFPGFBNHBDCELCACJELJLLCOP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Supported plates {0}."
            /// </summary>
            public static MessageKey CoreEngine_NotSuitableOutputPlate_Help
            {
                get
                {
                    return GOCDPCIOCGOFHNNGIAPLPPPGMAKEGFOKBLDG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Shaker and pipetting port positions"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitablePositionFoundForInputOutputPlate
            {
                get
                {
                    return NJLNOILCOBPDBCEEIFKECLPGNFMFAAEDIOAP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Check error log"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitablePositionFoundForInputOutputPlate_Caption
            {
                get
                {
                    return PLDHGIKDCFBAMOIFOIJEFNKFEELGOKGFJEMO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Please check Shaker and Pipetting port position configurations."
            /// </summary>
            public static MessageKey CoreEngine_NotSuitablePositionFoundForInputOutputPlate_Help
            {
                get
                {
                    return KDAKICJHGEJIOHPHGDGBDBAMDPBEFKEIODMA
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No tip box position found"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitablePositionFoundForTipRack
            {
                get
                {
                    return BLFOKKBEJMOHCFACJAFFNBMMKACLMIJIEMLD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Tip Rack"
            /// </summary>
            public static MessageKey CoreEngine_NotSuitablePositionFoundForTipRack_Caption
            {
                get
                {
                    return GDLFNKPOGIKPIMCBIOIEHBOCJAEFCMGOGOAB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Check Labware position configurations."
            /// </summary>
            public static MessageKey CoreEngine_NotSuitablePositionFoundForTipRack_Help
            {
                get
                {
                    return MECCDHNPAPJACLDABJHEAAELFHMFIIONDOEI
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find tube for adapter {0}."
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForAdapter
            {
                get
                {
                    return LNJDCPANJJEHCAKIDNPNDJIFABELDBODOLFD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find tube for adapter"
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForAdapter_Caption
            {
                get
                {
                    return IBAOCABFKFDAIBBDGLGNLDPBPJCPBAFJLCHC
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Unable to find tube for adpater with serial number &quot;{0}&quot;."
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForAdapter_Help
            {
                get
                {
                    return IMLIAAINFPICOPADCGHIBCINPPEMGANHPIEO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot fit tube with total volume {0} on adapter {1}"
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForVolume
            {
                get
                {
                    // Argument {0} is the volume and {1} is the adapter. The help key below takes
                    // a different pair: the largest adapter volume, then the requested volume.
                    return CJFDLLNOGPCBHJCIDCKEGDCPCJHACGGEJPPC
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find tube for volume"
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForVolume_Caption
            {
                get
                {
                    return JBFDGOCOAIMBBHLBKICHFDAFCHGPOGPMNGPG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Due to non availability of adapters which can supply volume more than {0}, DraviTec could not find tube for volume {1}."
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForVolume_Help
            {
                get
                {
                    return NDNCBMAAALIKKLNMGBMDCJBBPLAEEEENLAML
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find tube for volume and adapter"
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForVolumeAndAdapter
            {
                get
                {
                    // This message has no placeholder, although its help text below takes two
                    // arguments.
                    return CHLFNKIFHBADBHILFKBGOAEDGKPKIJPPGOIG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Cannot find tube for volume"
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForVolumeAndAdapter_Caption
            {
                get
                {
                    return ICJNJDEIOMFCICMGDEIDFMDCBLIIJHCOELJM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Due to non availability of adapters which can supply volume more than {0}, DraviTec could not find tube for volume {1}."
            /// </summary>
            public static MessageKey CoreEngine_NoTubeForVolumeAndAdapter_Help
            {
                get
                {
                    return DBIJALAOPKDFPFFKJJMAEONOHEGKNDPCEOEG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mix.AspirationMode not set, since Mixing.Volume and AspirationSpeed parameters are not enough to decide AspirationMode."
            /// </summary>
            public static MessageKey CoreEngine_NullAspirationMode
            {
                get
                {
                    return OJDNOJCOHFMONDPLIFFIAFNMMAGEGNKGIIED
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mix.AtPositionMode not set, since Mixing.Volume and AspirationSpeed parameters are not enough to decide AtPositionMode."
            /// </summary>
            public static MessageKey CoreEngine_NullAtPositionMode
            {
                get
                {
                    return GDAAPPOFKDJMLNMBMONBDDLGDAICAAFOEHAO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mix.DispenseMode not set, since Mixing.Volume and DispenseSpeed parameters are not enough to decide DispenseMode."
            /// </summary>
            public static MessageKey CoreEngine_NullDispenseMode
            {
                get
                {
                    return HMHNFPLGBJOLMMKDCNDMMEFAPFJEJJNNJKHD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mix.EjectionMode not set, since Mixing.Volume and DispenseSpeed parameters are not enough to decide EjectionMode."
            /// </summary>
            public static MessageKey CoreEngine_NullEjectionMode
            {
                get
                {
                    return GODLJENKIACFPGJOILJMFIACABEJJICHAFPH
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Mixing does not have position to decide target position for liquid aspiration"
            /// </summary>
            public static MessageKey CoreEngine_NullMixingPosition
            {
                get
                {
                    return NCHBDKHLDNNKMPOBDJPODJKHEFAMMNJBBAPB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "The current labware is not containing supported plate with liquid adapter."
            /// </summary>
            public static MessageKey CoreEngine_OnlyPlateAllowedWithAdapter
            {
                get
                {
                    return BJJABFPMIAPDOBPOANOJGGHMKDAAHFNDANGG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Suitable tubes are only allowed with adapters."
            /// </summary>
            public static MessageKey CoreEngine_OnlyTubesAreAllowedOnAdapter
            {
                get
                {
                    return DKFGGLOGMNHHHCAFACDMNLKDPPGHEFHFFOLD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Open system test start"
            /// </summary>
            public static MessageKey CoreEngine_OpenSystemTest
            {
                get
                {
                    return GCAPKDIECDKNPBBHENFBADEAMBJGJHBPKANM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Open systyem test start"
            /// </summary>
            public static MessageKey CoreEngine_OpenSysytemTest
            {
                get
                {
                    // This key has a different name and a different field from OpenSystemTest
                    // above. Renaming either one would break lookups that use the old name.
                    return INADPOENANGNHAJBDAEIABFONOJFBMNMKCPB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Tips on POD detected. Remove all tips and load new tips."
            /// </summary>
            public static MessageKey CoreEngine_ParkedTipsInformation
            {
                get
                {
                    return KMGJGAJGNIHOJKJHMCEDFAPEPMJBPBKLEEGD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Open system/parked Tips found"
            /// </summary>
            public static MessageKey CoreEngine_ParkedTipsInformation_Caption
            {
                get
                {
                    return POEOOBPCFBLCFPPNPABKHCNPPHINEGFHHIIB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "It is not possible to do open system operations/continue QIAdvanced RUn with parked tips on the liquid handling module. Please remove all used tips from POD and load new tips."
            /// </summary>
            public static MessageKey CoreEngine_ParkedTipsInformation_Help
            {
                get
                {
                    return MAKCEECPMEDLKMCJGDEJCPOLCIHBJDPMHJGD
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Tips on POD not removed. Do you wish to proceed?"
            /// </summary>
            public static MessageKey CoreEngine_ParkedTipsProceeding
            {
                get
                {
                    return LBJJIMBBONMPKOPLEBNAHNCDOADEGGLCNPDO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Proceed with parked Tips?"
            /// </summary>
            public static MessageKey CoreEngine_ParkedTipsProceeding_Caption
            {
                get
                {
                    return IJIHJMGFOHHDOGOCMDNFGMKBOKGKPPLGNBMJ
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "You can proceed only if you are sure that all tips before and after this Dravitec run were of same tip type. No cross contamination takes place in such cases or rearrange Dravitec commands so that you can always start with fresh tips."
            /// </summary>
            public static MessageKey CoreEngine_ParkedTipsProceeding_Help
            {
                get
                {
                    return DMGDPNOCNJFFJMEEENBCJMAHIHPPPJIMDJOF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Parking tip at position {0}"
            /// </summary>
            public static MessageKey CoreEngine_ParkingTip
            {
                get
                {
                    return MMGOADHGHOINHKAHPHFMMDJGHEFIDHNAGHJF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "PARKTIP -- -- -- -- -- -- -- -- -- --"
            /// </summary>
            public static MessageKey CoreEngine_ParkTipCommand_ToString
            {
                get
                {
                    return KDLBOOKLLFKEBNFLJIEFFDLEMPPKABONBCMJ
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "You must specify delay or confirmationUntilManualUnpause."
            /// </summary>
            public static MessageKey CoreEngine_Pause_DuartionAndUntilConfirmation
            {
                get
                {
                    // The resource text asks for a delay or a confirmation. It is the message for
                    // a pause that has neither.
                    return DOFIKMKNJLJEDFOOBLKFIKEJHBKMPENILOMO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Pause Button Pressed"
            /// </summary>
            public static MessageKey CoreEngine_PauseButtonPressed
            {
                get
                {
                    return NKICFIAJDIHOAHKCAMJLLPCEHAEPMMEJNBOP
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Pause Button Pressed"
            /// </summary>
            public static MessageKey CoreEngine_PauseButtonPressed_Caption
            {
                get
                {
                    return IGPHLMLGMJJINHBPGFDFNPEEOLAIKFCPIIDH
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "The user hit the pause button"
            /// </summary>
            public static MessageKey CoreEngine_PauseButtonPressed_Help
            {
                get
                {
                    return DFBJDJDBNBKAEJOECPOFAEALPFJJKIMKLDPL
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "PAUSE &lt;DurartionSeconds:{0}&gt; &lt;UntilConfirmation:{1}&gt;"
            /// </summary>
            public static MessageKey CoreEngine_PauseCommand_ToString
            {
                get
                {
                    // Argument {0} is the duration in seconds and {1} is the until-confirmation
                    // flag. The angle brackets are escaped in the summary only.
                    return OEPHPNLNAFKAFKDKNIKLAABFHPHPKCFNJFPO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate accessory mis-match"
            /// </summary>
            public static MessageKey CoreEngine_PlateAccessoryMisMatch
            {
                get
                {
                    return ABKPJHJHEAIDHFJFKGIHPACLCJGEMPFOGHIK
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Pipetting port plate vacuum failure"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionFailure
            {
                get
                {
                    return INPMLGDFCMFDPIIGCIHMBHCCKBDHIIEBDMDA
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Pipetting port plate vacuum failure"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionFailure_Caption
            {
                get
                {
                    return ODEJAAPFGKCPMAAOKPFFDGILLEGLMEADMFBI
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "OmniPAD pressure reached {0}. Failed to build pressure for plate detection at pipetting port. Please remove the plate and cover on POD. Click 'Try Again' or 'Cancel'."
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionFailure_Help
            {
                get
                {
                    // The help text takes one argument, the pressure that was reached, and offers
                    // 'Try Again' and 'Cancel'. It should only be shown where those choices exist.
                    return ECEKAKKJJMOIHKEJPHOBPNLCELLMCJMKBOLG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate failure ignored"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionFailureIgnored
            {
                get
                {
                    return JKDJPCJEAOIHABABCPIIJHGCFEELNLCODBKE
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate failure ignored"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionFailureIgnored_Caption
            {
                get
                {
                    return JEGBFGBPNOEFCOHNHNAHBJLJECJDPJAEGHKB
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate failure ignored was set for a QAS run. Please be aware that the instrument cannot be used for any other Dravitec run at the moment due to remaining pressure in the OmniPAD barrel. Clear pressure and synchronize the pressure sensors first and start the other run."
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionFailureIgnored_Help
            {
                get
                {
                    return KNLOODBMFGLOOOGMPJLKECDBHLOMEDGDLKDF
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Manual Action"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionManualInteraction
            {
                get
                {
                    return NMNLPCCCBBJKHOCOOCDKGKJFBAPABOFEKIBN
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Manual Action"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionManualInteraction_Caption
            {
                get
                {
                    return HGABBIEKOLBPDHNDBFLLLHHNBHCEDGLFIIOG
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate detection failure at pipetting port requires manual Actions"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionManualInteraction_Help
            {
                get
                {
                    return BCINBILEJHFPNHHNDLPJAFOIJLGLFBHKILHH
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate detection test"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionTest
            {
                get
                {
                    return NIKGOMOECLJEGGIAJHEPPBNLMOOFHBDCCALO
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "DravitecManagementService.Sample.PlateDetectionTest.PressureGreaterThanZero"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionTest_MandatoryParameter_WithPressure
            {
                get
                {
                    // The text of this key is itself a dotted identifier, not a sentence for the
                    // user.
                    return OLCLPBOGJGOGLCKAOFJEMAIIEJAPGBEPBPPL
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate detection test requires positive pressure"
            /// </summary>
            public static MessageKey CoreEngine_PlateDetectionTest_NegativePressure
            {
                get
                {
                    return ILNGNBLJLHJHJENILPOOOEAENOFKOEKPHHIJ
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "Plate Not Available"
            /// </summary>
            public static MessageKey CoreEngine_PlateNotAvailable
            {
                get
                {
                    return IHJLEFJMKPPJOEDMPAMHHKHKAPAOIHGNMEBM
                        ;
                }
            }
            /// <summary>
            /// Localized resource similar to "No sufficient number of available wells marked in the plate should be marked available at least"
            /// </summary>
            public static MessageKey CoreEngine_PlateNotMarkedAvailable
            {
                get
                {
                    // This is the last key in this part of the class. Every property here is a
                    // read-only static getter that takes no arguments and has no side effects.
                    return IKFDKFJKNJANGLNDHLEOKCEAFABBHNMJBCPL
                        ;
                }
            }
        }
    }
}
