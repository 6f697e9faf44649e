/*
 * Gives the step loss system-test page its texts by filling the inherited HeaderTexts and
 * BodyTexts collections. Each entry pairs a CheckStepLossState value with a string from the
 * plugin's Labels resources. The layout matches the home opto alignment page, with the same ten
 * headed states and nine bodies.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckStepLoss
{
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss;
    using DraviTec.QCHTCorePlugins.Service.Resources;
    using Unity;

    public class CheckStepLossPageViewModel : CheckStepLossPageViewModelBase
    {
        /// <summary>
        /// The container is only handed to the base constructor.
        /// </summary>
        public CheckStepLossPageViewModel(IUnityContainer container)
            : base(container)
        {
        }
        /// <summary>
        /// Adds ten header entries, one for each listed state, including StoppedState.
        /// </summary>
        protected override void InitializeHeaderTexts()
        {
            HeaderTexts.Add(CheckStepLossState.InitialState, Labels.StepLoss_InitialState_Header);
            HeaderTexts.Add(CheckStepLossState.EmptyWorktableState, Labels.StepLoss_EmptyWorktable_State_Header);
            HeaderTexts.Add(CheckStepLossState.CheckingStepsState, Labels.StepLoss_CheckingSteps_Header);
            HeaderTexts.Add(CheckStepLossState.CheckingStepsFinishedState, Labels.StepLoss_CheckingSteps_Finish_Header);            
            HeaderTexts.Add(CheckStepLossState.ConnectionFailedState, Labels.StepLoss_ConnectionFailedTemplate_Header);
            HeaderTexts.Add(CheckStepLossState.StoppedState, Labels.StepLoss_StoppedTemplate_Header);
            // The _txt suffix is part of the resource name and has to be kept when the label is
            // renamed or replaced.
            HeaderTexts.Add(CheckStepLossState.InstrumentNotConnectedState, Labels.StepLoss_InstrumentNotConnected_Header_txt);
            HeaderTexts.Add(CheckStepLossState.LidClosedState, Labels.StepLoss_CloseLidTemplate_Header);
            HeaderTexts.Add(CheckStepLossState.LidOpenErrorState, Labels.StepLoss_LidOpen_Header);
            HeaderTexts.Add(CheckStepLossState.Failed, Labels.StepLoss_Failed_Header);
        }

        /// <summary>
        /// Nine body entries are added, and StoppedState is the one headed state left without a
        /// body.
        /// </summary>
        protected override void InitializeBodyTexts()
        {
            BodyTexts.Add(CheckStepLossState.InitialState, Labels.StepLoss_InitialState_Body);
            BodyTexts.Add(CheckStepLossState.EmptyWorktableState, Labels.StepLoss_EmptyWorktable_State_Body);
            BodyTexts.Add(CheckStepLossState.CheckingStepsState, Labels.StepLoss_CheckingSteps_Body);
            BodyTexts.Add(CheckStepLossState.CheckingStepsFinishedState, Labels.StepLoss_CheckingSteps_Finish_Body);
            BodyTexts.Add(CheckStepLossState.ConnectionFailedState, Labels.StepLoss_ConnectionFailedTemplate_Body);
            BodyTexts.Add(CheckStepLossState.InstrumentNotConnectedState, Labels.StepLoss_InstrumentNotConnected_Body_txt);
            // LidClosedState takes the CloseLid template labels, while LidOpenErrorState uses the
            // LidOpenError body.
            BodyTexts.Add(CheckStepLossState.LidClosedState, Labels.StepLoss_CloseLidTemplate_Body);
            BodyTexts.Add(CheckStepLossState.LidOpenErrorState, Labels.StepLoss_LidOpenError_Body);
            BodyTexts.Add(CheckStepLossState.Failed, Labels.StepLoss_Failed_Body);

        }

    }
}
