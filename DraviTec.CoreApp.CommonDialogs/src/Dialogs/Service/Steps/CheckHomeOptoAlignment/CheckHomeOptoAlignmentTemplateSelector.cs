/*
 * Chooses which data template a content control shows for the current step of the home opto
 * alignment check. SelectTemplate accepts only a StateWrapper<CheckHomeOptoAlignmentState>, reads
 * its State and returns the matching template property. Template properties have no default
 * values, so a property that was never assigned comes back as null.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    using System.Windows;
    using System.Windows.Controls;
    using DraviTec.CoreApp.Infrastructure.Utility;

    /// <summary>
    /// Holds one template per state and picks among them; each template that should appear must be
    /// set by whoever creates the selector.
    /// </summary>
    public class CheckHomeOptoAlignmentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate InitialTemplate { get; set; }

        public DataTemplate SuccessTemplate { get; set; }

        public DataTemplate FailureTemplate { get; set; }

        public DataTemplate StoppedTemplate { get; set; }

        public DataTemplate InstrumentNotConnectedTemplate { get; set; }

        /// <summary>
        /// Returned for every state the switch does not name, so a state without its own case falls
        /// back to this template.
        /// </summary>
        public DataTemplate MoreStepsAheadTemplate { get; set; }

        public DataTemplate HomeOptoAlignmentTemplate { get; set; }

        public DataTemplate EmptyWorkTableTemplate { get; set; }

        public DataTemplate LidOpenErrorTemplate { get; set; }

        public DataTemplate ConnectionFailureTemplate { get; set; }

        public DataTemplate CloseLidTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The type pattern also rejects a null item, because null never matches a type
            // pattern.
            if (item is StateWrapper<CheckHomeOptoAlignmentState> variableState)
            {
                switch (variableState.State)
                {
                    case CheckHomeOptoAlignmentState.Initial:
                        return this.InitialTemplate;
                    case CheckHomeOptoAlignmentState.EmptyWorkTable:
                        return this.EmptyWorkTableTemplate;
                    case CheckHomeOptoAlignmentState.CheckingHomeOptoAlignment:
                        return this.HomeOptoAlignmentTemplate;
                    // Finished is the state that selects the success template.
                    case CheckHomeOptoAlignmentState.Finished:
                        return this.SuccessTemplate;
                    case CheckHomeOptoAlignmentState.Failed:
                        return this.FailureTemplate;
                    case CheckHomeOptoAlignmentState.Stopped:
                        return this.StoppedTemplate;
                    case CheckHomeOptoAlignmentState.InstrumentNotConnected:
                        return this.InstrumentNotConnectedTemplate;
                    case CheckHomeOptoAlignmentState.ConnectionFailed:
                        return this.ConnectionFailureTemplate;
                    case CheckHomeOptoAlignmentState.CloseLid:
                        return this.CloseLidTemplate;
                    case CheckHomeOptoAlignmentState.LidOpenError:
                        return this.LidOpenErrorTemplate;
                    default:
                        // Covers every state value not listed above, including values outside the
                        // declared members.
                        return this.MoreStepsAheadTemplate;
                }
            }

            // Items of any other type, and null, get no template from this selector.
            return null;
        }
    }
}
