using DraviTec.CoreApp.Infrastructure.Utility;
using System.Windows;
using System.Windows.Controls;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Template selector for CheckVacuumPressureStates.
    /// </summary>
    public class CheckVacuumPressureTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Data template for the initial screen.
        /// </summary>
        public DataTemplate InitialTemplate { get; set; }

        /// <summary>
        /// Data template for the success screen.
        /// </summary>
        public DataTemplate SuccessTemplate { get; set; }

        /// <summary>
        /// Data template for the system failure screen.
        /// </summary>
        public DataTemplate SystemTemplate { get; set; }

        /// <summary>
        /// Data template for the test failure screen.
        /// </summary>
        public DataTemplate FailureTemplate { get; set; }

        /// <summary>
        /// Data template for the intermediage steps.
        /// </summary>
        public DataTemplate MoreStepsAheadTemplate { get; set; }

        /// <summary>
        /// Data template for the user instruction screen.
        /// </summary>
        public DataTemplate UserInstructionTemplate { get; set; }

        /// <summary>
        /// Data template for the stopped screen.
        /// </summary>
        public DataTemplate StoppedTemplate { get; set; }

        /// <summary>
        /// Data template for Checking Vacuum System Screen.
        /// </summary>
        public DataTemplate CheckingVacuumSystemTemplate { get; set; }

        /// <summary>
        /// Data template for Lid Open Error Screen.
        /// </summary>
        public DataTemplate LidOpenErrorTemplate { get; set; }

        /// <summary>
        /// Data template for Connection failure screen.
        /// </summary>
        public DataTemplate ConnectionFailureTemplate { get; set; }

        /// <summary>
        /// Data template for close lid screen.
        /// </summary>
        public DataTemplate CloseLidTemplate { get; set; }

        /// <summary>
        /// Data template for instrument not connected screen.
        /// </summary>
        public DataTemplate InstrumentNotConnectedTemplate { get; set; }

        /// <summary>
        /// Selects a template based on the current state
        /// </summary>
        /// <param name="item">the state wrapper to select a template for</param>
        /// <param name="container">the parent control</param>
        /// <returns>matching template</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The content presenter passes its content here, which is expected to be a state
            // wrapper; any other object, including null, yields no wrapper.
            StateWrapper<CheckVacuumPressureState> stateWrapper = item as StateWrapper<CheckVacuumPressureState>;

            // Returning null lets WPF fall back to its default template lookup instead of throwing
            // on content that is not a vacuum pressure state.
            if (null == stateWrapper)
            {
                return null;
            }

            // Each state maps to one screen. A state without its own case is shown with the
            // intermediate steps screen, so a new state must get a case here or it silently looks
            // like a step in progress.
            switch (stateWrapper.State)
            {
                case CheckVacuumPressureState.Initial:
                    return this.InitialTemplate;
                // Preparing the work table asks the user to act, so it reuses the user instruction
                // screen rather than a dedicated one.
                case CheckVacuumPressureState.PreparingWorkTable:
                    return this.UserInstructionTemplate;
                case CheckVacuumPressureState.CheckingVacuumSystem:
                    return this.CheckingVacuumSystemTemplate;
                case CheckVacuumPressureState.Stopped:
                    return this.StoppedTemplate;
                case CheckVacuumPressureState.Successful:
                    return this.SuccessTemplate;
                case CheckVacuumPressureState.Failed:
                    return this.FailureTemplate;
                case CheckVacuumPressureState.MoreStatesAhead:
                    return this.MoreStepsAheadTemplate;
                case CheckVacuumPressureState.CloseLid:
                    return this.CloseLidTemplate;
                case CheckVacuumPressureState.InstrumentDisconnected:
                    return this.InstrumentNotConnectedTemplate;
                case CheckVacuumPressureState.ConnectionFailure:
                    return this.ConnectionFailureTemplate;
                case CheckVacuumPressureState.LidOpenError:
                    return this.LidOpenErrorTemplate;
                // Falls back to the same template as MoreStatesAhead, so no state ever ends up
                // without a screen as long as that template is set.
                default:
                    return MoreStepsAheadTemplate;
            }
        }
    }
}
