/*
 * Exposes read-only static MessageKey properties on the nested MessageKeys class, one per message,
 * grouped by feature prefix: step loss, system check, UV lamp, vacuum filter and waste bottle.
 * Each getter only returns a static field of the same class and has no setter, so every read gives
 * whatever that field holds at the time and callers cannot replace it. Many features have Body and
 * Header properties for the same state, and some also have label, button or message keys. Within
 * each prefix the properties run in name order.
 */
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.QCHTCorePlugins.Service.Resources
{
    public partial class Labels
    {
        public partial class MessageKeys
        {
            /// <summary>
            /// None of these getters has logic, caching or checks, so a key's value is decided
            /// entirely by its field. Renaming a property changes the name every caller uses.
            /// Renaming a field only means updating the one getter that returns it.
            /// </summary>
            public static MessageKey StepLoss_InitialState_Body
            {
                get { return stepLossInitialStateBodyKey; }
            }

            public static MessageKey StepLoss_InitialState_Header
            {
                get { return stepLossInitialStateHeaderKey; }
            }

            /// <summary>
            /// The property name ends in _Body_txt, but its field leaves out that suffix. A text
            /// search for one name will not turn up the other. The header below and the vacuum
            /// filter not-connected pair follow the same pattern.
            /// </summary>
            public static MessageKey StepLoss_InstrumentNotConnected_Body_txt
            {
                get { return stepLossInstrumentNotConnectedBodyKey; }
            }

            public static MessageKey StepLoss_InstrumentNotConnected_Header_txt
            {
                get { return stepLossInstrumentNotConnectedHeaderKey; }
            }

            public static MessageKey StepLoss_LidOpen_Header
            {
                get { return stepLossLidOpenHeaderKey; }
            }

            public static MessageKey StepLoss_LidOpenError_Body
            {
                get { return stepLossLidOpenErrorBodyKey; }
            }

            public static MessageKey StepLoss_StoppedTemplate_Body
            {
                get { return stepLossStoppedTemplateBodyKey; }
            }

            public static MessageKey StepLoss_StoppedTemplate_Header
            {
                get { return stepLossStoppedTemplateHeaderKey; }
            }

            /// <summary>
            /// The property name contains Chcek, but the field name leaves out that word entirely.
            /// Callers must use the property spelling, and a search on the field name will not find
            /// it.
            /// </summary>
            public static MessageKey SystemCheck_ChcekLiquidLevel_Detection_Body
            {
                get { return systemCheckLiquidLevelDetectionBodyKey; }
            }

            /// <summary>
            /// Same naming gap as the body key above: the Chcek in the property name has no
            /// counterpart in the field name.
            /// </summary>
            public static MessageKey SystemCheck_ChcekLiquidLevel_Detection_Header
            {
                get { return systemCheckLiquidLevelDetectionHeaderKey; }
            }

            public static MessageKey SystemCheck_Prepare_Worktable_Body
            {
                get { return systemCheckPrepareWorktableBodyKey; }
            }

            public static MessageKey SystemCheck_Prepare_Worktable_Header
            {
                get { return systemCheckPrepareWorktableHeaderKey; }
            }

            /// <summary>
            /// Several UV lamp and vacuum filter keys carry Template in both the property and the
            /// field name. Others, such as the Stopped and StoppedTemplate pairs, exist side by
            /// side under distinct names. Picking one over the other selects a different field.
            /// </summary>
            public static MessageKey UVLamp_ConnectionFailedTemplate_Body
            {
                get { return uvLampConnectionFailedTemplateBodyKey; }
            }

            public static MessageKey UVLamp_ConnectionFailedTemplate_Header
            {
                get { return uvLampConnectionFailedTemplateHeaderKey; }
            }

            public static MessageKey UVLamp_FinishedAndShuttingDown_Body
            {
                get { return uvLampFinishedAndShuttingDownBodyKey; }
            }

            public static MessageKey UVLamp_FinishedAndShuttingDown_Header
            {
                get { return uvLampFinishedAndShuttingDownHeaderKey; }
            }

            public static MessageKey UVLamp_FinishedState_Body
            {
                get { return uvLampFinishedStateBodyKey; }
            }

            public static MessageKey UVLamp_FinishedState_Header
            {
                get { return uvLampFinishedStateHeaderKey; }
            }

            public static MessageKey UVLamp_InitialState_Body
            {
                get { return uvLampInitialStateBodyKey; }
            }

            public static MessageKey UVLamp_InitialState_Header
            {
                get { return uvLampInitialStateHeaderKey; }
            }

            /// <summary>
            /// Of the UV lamp disconnection and not-connected keys here, each has a Body property
            /// only. Code that builds a header name by swapping the Body suffix would not match any
            /// property listed for these states.
            /// </summary>
            public static MessageKey UVLamp_InstrumentDisconnectionError_Body
            {
                get { return uvLampInstrumentDisconnectionErrorBodyKey; }
            }

            public static MessageKey UVLamp_InstrumentNotConnectedTemplate_Body
            {
                get { return uvLampInstrumentNotConnectedTemplateBodyKey; }
            }

            public static MessageKey UVLamp_LidOpen_Header
            {
                get { return uvLampLidOpenHeaderKey; }
            }

            public static MessageKey UVLamp_LidOpenError_Body
            {
                get { return uvLampLidOpenErrorBodyKey; }
            }

            /// <summary>
            /// This header has no Body property beside it. Its name also ends in _txt while its
            /// field does not.
            /// </summary>
            public static MessageKey UVLamp_PleaseWait_Header_txt
            {
                get { return uvLampPleaseWaitHeaderKey; }
            }

            /// <summary>
            /// The property is spelled Stopeed while its field is spelled Stopped. Callers compile
            /// only against the Stopeed spelling.
            /// </summary>
            public static MessageKey UVLamp_Stopeed_Body
            {
                get { return uvLampStoppedBodyKey; }
            }

            public static MessageKey UVLamp_Stopeed_Header
            {
                get { return uvLampStoppedHeaderKey; }
            }

            public static MessageKey UVLamp_SwitchedOnState_Body
            {
                get { return uvLampSwitchedOnStateBodyKey; }
            }

            public static MessageKey UVLamp_SwitchedOnState_Header
            {
                get { return uvLampSwitchedOnStateHeaderKey; }
            }

            public static MessageKey VacuumFilter_CheckingSteps_Success_Body
            {
                get { return vacuumFilterCheckingStepsSuccessBodyKey; }
            }

            public static MessageKey VacuumFilter_CheckingSteps_Success_Header
            {
                get { return vacuumFilterCheckingStepsSuccessHeaderKey; }
            }

            public static MessageKey VacuumFilter_CloseLidTemplate_Body
            {
                get { return vacuumFilterCloseLidTemplateBodyKey; }
            }

            public static MessageKey VacuumFilter_CloseLidTemplate_Header
            {
                get { return vacuumFilterCloseLidTemplateHeaderKey; }
            }

            public static MessageKey VacuumFilter_ConnectionFailedTemplate_Body
            {
                get { return vacuumFilterConnectionFailedTemplateBodyKey; }
            }

            public static MessageKey VacuumFilter_ConnectionFailedTemplate_Header
            {
                get { return vacuumFilterConnectionFailedTemplateHeaderKey; }
            }

            /// <summary>
            /// ExceptionFailed_Body, Failed_Body and VacuumPressureFailed_Body each return a
            /// separate field. The one failure header here is VacuumFilter_FailedHeader, which has
            /// no underscore before Header, unlike the other header names.
            /// </summary>
            public static MessageKey VacuumFilter_ExceptionFailed_Body
            {
                get { return vacuumFilterExceptionFailedBodyKey; }
            }

            public static MessageKey VacuumFilter_Failed_Body
            {
                get { return vacuumFilterFailedBodyKey; }
            }

            public static MessageKey VacuumFilter_FailedHeader
            {
                get { return vacuumFilterFailedHeaderKey; }
            }

            public static MessageKey VacuumFilter_Finished_Body
            {
                get { return vacuumFilterFinishedBodyKey; }
            }

            public static MessageKey VacuumFilter_Finished_Header
            {
                get { return vacuumFilterFinishedHeaderKey; }
            }

            public static MessageKey VacuumFilter_InitialState_Body
            {
                get { return vacuumFilterInitialStateBodyKey; }
            }

            public static MessageKey VacuumFilter_InitialState_Header
            {
                get { return vacuumFilterInitialStateHeaderKey; }
            }

            /// <summary>
            /// The property ends in _lbl while its field ends in LabelKey. Restart_lbl and Stop_lbl
            /// below follow the same mapping.
            /// </summary>
            public static MessageKey VacuumFilter_InitialStep_Start_lbl
            {
                get { return vacuumFilterInitialStepStartLabelKey; }
            }

            public static MessageKey VacuumFilter_InstrumentConnected_Body
            {
                get { return vacuumFilterInstrumentConnectedBodyKey; }
            }

            public static MessageKey VacuumFilter_InstrumentConnected_Header
            {
                get { return vacuumFilterInstrumentConnectedHeaderKey; }
            }

            public static MessageKey VacuumFilter_InstrumentDisconnectError_Body
            {
                get { return vacuumFilterInstrumentDisconnectErrorBodyKey; }
            }

            /// <summary>
            /// The property ends in _HeaderText while its field ends in HeaderKey. Searching for
            /// the Header_ pattern used by other vacuum filter headers will miss it.
            /// </summary>
            public static MessageKey VacuumFilter_InstrumentDisconnectError_HeaderText
            {
                get { return vacuumFilterInstrumentDisconnectErrorHeaderKey; }
            }

            public static MessageKey VacuumFilter_InstrumentNotConnected_Body_txt
            {
                get { return vacuumFilterInstrumentNotConnectedBodyKey; }
            }

            public static MessageKey VacuumFilter_InstrumentNotConnected_Header_txt
            {
                get { return vacuumFilterInstrumentNotConnectedHeaderKey; }
            }

            public static MessageKey VacuumFilter_LidOpenError_Body
            {
                get { return vacuumFilterLidOpenErrorBodyKey; }
            }

            public static MessageKey VacuumFilter_LidOpenError_Header
            {
                get { return vacuumFilterLidOpenErrorHeaderKey; }
            }

            public static MessageKey VacuumFilter_ReplacingVacuumFilter_Body
            {
                get { return vacuumFilterReplacingVacuumFilterBodyKey; }
            }

            public static MessageKey VacuumFilter_ReplacingVacuumFilter_Header
            {
                get { return vacuumFilterReplacingVacuumFilterHeaderKey; }
            }

            public static MessageKey VacuumFilter_Restart_lbl
            {
                get { return vacuumFilterRestartLabelKey; }
            }

            public static MessageKey VacuumFilter_Stop_lbl
            {
                get { return vacuumFilterStopLabelKey; }
            }

            /// <summary>
            /// Stopped and StoppedTemplate are separate Body and Header pairs with their own
            /// fields. Changing one pair does not affect the other.
            /// </summary>
            public static MessageKey VacuumFilter_Stopped_Body
            {
                get { return vacuumFilterStoppedBodyKey; }
            }

            public static MessageKey VacuumFilter_Stopped_Header
            {
                get { return vacuumFilterStoppedHeaderKey; }
            }

            public static MessageKey VacuumFilter_StoppedTemplate_Body
            {
                get { return vacuumFilterStoppedTemplateBodyKey; }
            }

            public static MessageKey VacuumFilter_StoppedTemplate_Header
            {
                get { return vacuumFilterStoppedTemplateHeaderKey; }
            }

            /// <summary>
            /// This body key has no header property of the same stem.
            /// </summary>
            public static MessageKey VacuumFilter_VacuumPressureFailed_Body
            {
                get { return vacuumFilterVacuumPressureFailedBodyKey; }
            }

            /// <summary>
            /// Waste bottle keys do not use Body and Header pairs. They use _btn, _msg and _lbl
            /// suffixes, and their fields spell these out as ButtonKey, MessageKey and LabelKey.
            /// </summary>
            public static MessageKey WasteBottle_Bottle_Empty_btn
            {
                get { return wasteBottleBottleEmptyButtonKey; }
            }

            public static MessageKey WasteBottle_Empty_msg
            {
                get { return wasteBottleEmptyMessageKey; }
            }

            public static MessageKey WasteBottle_Full_msg
            {
                get { return wasteBottleFullMessageKey; }
            }

            public static MessageKey WasteBottle_Header_lbl
            {
                get { return wasteBottleHeaderLabelKey; }
            }

            public static MessageKey WasteBottle_NearlyFull_msg
            {
                get { return wasteBottleNearlyFullMessageKey; }
            }

            /// <summary>
            /// This is the last waste bottle key. Adding a new key means adding both a property and
            /// the field it returns.
            /// </summary>
            public static MessageKey WasteBottle_NotConnected_msg
            {
                get { return wasteBottleNotConnectedMessageKey; }
            }
        }
    }
}
