/*
 * Supplies the home opto alignment system-test page with its texts. The two overrides fill the
 * HeaderTexts and BodyTexts collections inherited from the base view model. Each entry pairs a
 * CheckHomeOptoAlignmentState value with a string from the plugin's Labels resources.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckHomeOptoAlignment
{
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
    using DraviTec.QCHTCorePlugins.Service.Resources;

    using Unity;

    /// <summary>
    /// The class keeps no state of its own. Supporting a new state means adding its Labels
    /// resources and a matching entry in one or both methods below.
    /// </summary>
    public class CheckHomeOptoAlignmentPageViewModel : CheckHomeOptoAlignmentPageViewModelBase
    {
        /// <summary>
        /// The container goes straight to the base constructor and is not stored here.
        /// </summary>
        public CheckHomeOptoAlignmentPageViewModel(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Registers ten headers, one for each listed state, including StoppedState.
        /// </summary>
        protected override void InitializeHeaderTexts()
        {
            HeaderTexts.Add(CheckHomeOptoAlignmentState.InitialState, Labels.HomeOptoAlignment_InitialState_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.EmptyWorktableState, Labels.HomeOptoAlignment_EmptyWorktable_State_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.CheckingStepsState, Labels.HomeOptoAlignment_CheckingSteps_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.CheckingStepsFinishedState, Labels.HomeOptoAlignment_CheckingSteps_Finish_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.ConnectionFailedState, Labels.HomeOptoAlignment_ConnectionFailedTemplate_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.StoppedState, Labels.HomeOptoAlignment_StoppedTemplate_Header);
            // These resource names end in _txt, unlike their neighbours, and must match the Labels
            // entries exactly as written.
            HeaderTexts.Add(CheckHomeOptoAlignmentState.InstrumentNotConnectedState, Labels.HomeOptoAlignment_InstrumentNotConnected_Header_txt);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.LidClosedState, Labels.HomeOptoAlignment_CloseLidTemplate_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.LidOpenErrorState, Labels.HomeOptoAlignment_LidOpen_Header);
            HeaderTexts.Add(CheckHomeOptoAlignmentState.Failed, Labels.HomeOptoAlignment_Failed_Header);
        }

        /// <summary>
        /// Registers nine body texts, because StoppedState has a header above but no body entry
        /// here.
        /// </summary>
        protected override void InitializeBodyTexts()
        {
            BodyTexts.Add(CheckHomeOptoAlignmentState.InitialState, Labels.HomeOptoAlignment_InitialState_Body);
            BodyTexts.Add(CheckHomeOptoAlignmentState.EmptyWorktableState, Labels.HomeOptoAlignment_EmptyWorktable_State_Body);
            BodyTexts.Add(CheckHomeOptoAlignmentState.CheckingStepsState, Labels.HomeOptoAlignment_CheckingSteps_Body);
            BodyTexts.Add(CheckHomeOptoAlignmentState.CheckingStepsFinishedState, Labels.HomeOptoAlignment_CheckingSteps_Finish_Body);
            
            BodyTexts.Add(CheckHomeOptoAlignmentState.ConnectionFailedState, Labels.HomeOptoAlignment_ConnectionFailedTemplate_Body);
            BodyTexts.Add(CheckHomeOptoAlignmentState.InstrumentNotConnectedState, Labels.HomeOptoAlignment_InstrumentNotConnected_Body_txt);
            // LidClosedState is paired with the CloseLid template labels, not a label named after
            // the state itself.
            BodyTexts.Add(CheckHomeOptoAlignmentState.LidClosedState, Labels.HomeOptoAlignment_CloseLidTemplate_Body);
            BodyTexts.Add(CheckHomeOptoAlignmentState.LidOpenErrorState, Labels.HomeOptoAlignment_LidOpenError_Body);
            BodyTexts.Add(CheckHomeOptoAlignmentState.Failed, Labels.HomeOptoAlignment_Failed_Body);
        }

    }
}
