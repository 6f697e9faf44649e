namespace DraviTec.Common.ObjectModel.Resources
{
    public partial class Messages {
        
        public static string CoreEngine_InternalSoftwareError {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(4970), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidLiquidPosition {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25026), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidModeForTakeAirCommand {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25094), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidPostAspirateCommand {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25176), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidPostDispenseCommand {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25254), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidPreAspirateCommand {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25332), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidPreDispenseCommand {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25408), _resourceCulture);
            }
        }
        
        public static string CoreEngine_InvalidTipCapacity {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25484), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LabwareNotAssignedToLiquid {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25546), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25624), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpen_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25664), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpen_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25720), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpen_Help_PlanRun {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25770), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpen_PlanRun {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25836), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpenDuringServiceTask {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25892), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpenIdeal {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(25966), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpenIdeal_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26016), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LidOpenIdeal_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26082), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LiquidHandling_AttachTip {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26142), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LiquidID {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26216), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LLAboveTube {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26258), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LLAboveTube_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26306), _resourceCulture);
            }
        }
        
        public static string CoreEngine_LLAboveTube_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26370), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MandatoryCalibrationMissing {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26428), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MandatoryParameter_UserMessageId {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26508), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MarkedWell {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26598), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MarkedWell_Capt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26644), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MarkedWell_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26700), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MarkSampleTransferFinished {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26756), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MarkSampleTransferFinishedCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26834), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MissingEjectAirCommandForPostAspirate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(26944), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MissingEjectAirCommandForPostDispense {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27044), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MissingEjectAirCommandForPreDispense {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27144), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MissingEjectAirForPreAspirate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27242), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MissingFilterPlateOnSocket {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27326), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MissingTipCapacity {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27404), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCannotBePostAspirate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27466), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCannotBePreDispense {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27538), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommadLiquidMissing {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27608), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommand_MandatoryParameter_Repitition {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27678), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommand_MandatoryParameter_Speed {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27784), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommand_MandatoryParameter_TipType {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27880), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommand_MandatoryParameter_Volume {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(27980), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommand_SpeedError {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28078), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28146), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixingAtWellIdentifier {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28210), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixingAtWellIdentifiers {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28280), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixingLiquid {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28352), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixingPositionOutOfRange {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28402), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixingVolumeError {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28476), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MixTipCapcityShouldBeGreaterThanZero {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28536), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MoveCarriage_MandatoryPaarmeter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28634), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MoveCarriageCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28722), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovePinchValve_MandatoryParams {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28804), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovePinchValve_WrongPositions {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28890), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovePinchValveCommand_Home {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(28974), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovePinchValveCommand_Left {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29052), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovePinchValveCommand_Right {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29130), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MoveToWell {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29210), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovingCarriage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29256), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MovingPinchValve {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29310), _resourceCulture);
            }
        }
        
        public static string CoreEngine_MultipleLiquidIdAtSamePosition {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29368), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NegativePauseDuartion {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29454), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoAdapterForTube {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29522), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoAdapterForTube_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29580), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoAdapterForTube_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29654), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoInstrumentConencted {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29722), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoInstrumentConencted_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29790), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoInstrumentConencted_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29874), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoInstrumentFound {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(29952), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoInstrumentFound_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30012), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoInstrumentFound_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30088), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoLiquid {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30158), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoLiquid_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30200), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoLiquid_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30258), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoPositionAssigned {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(7642), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoSuitableLabware {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30310), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoSuitableLabware_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30370), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoSuitableLabware_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30446), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoSuitableTubes {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30516), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoSuitableTubes_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30572), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoSuitableTubes_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30644), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotEnoughLiquid {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30710), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotEnoughLiquid_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30766), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotEnoughLiquid_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30838), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTipFound {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30904), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTipFound_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(30950), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTipFound_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31012), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitableInputPlate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31068), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitableInputPlate_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31136), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitableInputPlate_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31220), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitableOutputPlate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31298), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitableOutputPlate_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31368), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitableOutputPlate_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31454), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitablePositionFoundForInputOutputPlate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31534), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitablePositionFoundForInputOutputPlate_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31646), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitablePositionFoundForInputOutputPlate_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31774), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitablePositionFoundForTipRack {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31896), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitablePositionFoundForTipRack_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(31990), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NotSuitablePositionFoundForTipRack_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32100), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForAdapter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32204), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForAdapter_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32262), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForAdapter_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32336), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForVolume {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32404), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForVolume_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32460), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForVolume_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32532), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForVolumeAndAdapter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32598), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForVolumeAndAdapter_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32674), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NoTubeForVolumeAndAdapter_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32766), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NullAspirationMode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32852), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NullAtPositionMode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32914), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NullDispenseMode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(32976), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NullEjectionMode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33034), _resourceCulture);
            }
        }
        
        public static string CoreEngine_NullMixingPosition {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33092), _resourceCulture);
            }
        }
        
        public static string CoreEngine_OnlyPlateAllowedWithAdapter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33154), _resourceCulture);
            }
        }
        
        public static string CoreEngine_OnlyTubesAreAllowedOnAdapter {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33234), _resourceCulture);
            }
        }
        
        public static string CoreEngine_OpenSystemTest {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33316), _resourceCulture);
            }
        }
        
        public static string CoreEngine_OpenSysytemTest {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33370), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkedTipsInformation {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33426), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkedTipsInformation_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33494), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkedTipsInformation_Help {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33578), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkedTipsProceeding {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33656), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkedTipsProceeding_Caption {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(33722), _resourceCulture);
            }
        }
    }
}
