/*
 * Picks the WPF data template for one step of the pipettor-head cycling dialog from the step's
 * CyclePipettorHeadState. Items come in as StateWrapper<CyclePipettorHeadState>, and each state
 * maps to one of the ten template properties, with one fallback for unlisted states.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    using DraviTec.CoreApp.Infrastructure.Utility;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Each template property has to be assigned by whoever uses this selector; if one is left
    /// unset, SelectTemplate returns null for the states it covers.
    /// </summary>
    public class CyclePipettorHeadTemplateSelector : DataTemplateSelector
    {
        public DataTemplate InitialTemplate { get; set; }
        public DataTemplate MoreStepsAheadTemplate { get; set; }
        public DataTemplate EmptyWorktableTemplate { get; set; }
        public DataTemplate FinishedTemplate { get; set; }
        public DataTemplate CloseLidTemplate { get; set; }
        public DataTemplate CyclingTemplate { get; set; }
        public DataTemplate ConnectionFailureTemplate { get; set; }
        public DataTemplate InstrumentDisconnectedTemplate { get; set; }
        public DataTemplate LidOpenErrorTemplate { get; set; }
        public DataTemplate StoppedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any item that is not a StateWrapper<CyclePipettorHeadState>, including null, gets no
            // template from this selector.
            StateWrapper<CyclePipettorHeadState> step = item as StateWrapper<CyclePipettorHeadState>;
            if (step == null)
            {
                return null;
            }

            switch (step.State)
            {
                case CyclePipettorHeadState.Initial:
                    return InitialTemplate;
                case CyclePipettorHeadState.EmptyWorkTable:
                    return EmptyWorktableTemplate;
                case CyclePipettorHeadState.CyclingPipettorHead:
                    return CyclingTemplate;
                case CyclePipettorHeadState.CloseLid:
                // CloseLid and LidOpen share one template, while LidOpenError has a separate one.
                case CyclePipettorHeadState.LidOpen:
                    return CloseLidTemplate;
                case CyclePipettorHeadState.Finished:
                    return FinishedTemplate;
                case CyclePipettorHeadState.ConnectionFailure:
                    return ConnectionFailureTemplate;
                case CyclePipettorHeadState.InstrumentDisconnected:
                    return InstrumentDisconnectedTemplate;
                case CyclePipettorHeadState.Stopped:
                    return StoppedTemplate;
                case CyclePipettorHeadState.LidOpenError:
                    return LidOpenErrorTemplate;
                // Any state not listed above falls through to MoreStepsAheadTemplate, which no
                // case names directly.
                default:
                    return MoreStepsAheadTemplate;
            }
        }
    }
}
