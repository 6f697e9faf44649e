using DraviTec.CoreApp.Infrastructure.Utility;
using System.Windows;
using System.Windows.Controls;
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    /// <summary>
    /// Each template property is set from XAML; one left unset returns null for its state, and WPF
    /// then falls back to its default presentation for that state.
    /// </summary>
    public class CheckStepLossTemplateSelector : DataTemplateSelector
    {
        #region Properties
        /// <summary>
        /// Template for initial state
        /// </summary>
        public DataTemplate InitialTemplate { get; set; }
        /// <summary>
        /// Template for successful step loss check
        /// </summary>
        public DataTemplate SuccessTemplate { get; set; }
        /// <summary>
        /// Template for step loss failure state
        /// </summary>
        public DataTemplate FailureTemplate { get; set; }

        /// <summary>
        /// Template for step loss stopped state
        /// </summary>
        public DataTemplate StoppedTemplate { get; set; }
        /// <summary>
        /// Template for instrument not connected state
        /// </summary>
        public DataTemplate InstrumentNotConnectedTemplate { get; set; }
        /// <summary>
        /// Template for Further steps
        /// </summary>
        public DataTemplate MoreStepsAheadTemplate { get; set; }
        /// <summary>
        /// Template for step loss steps state
        /// </summary>
        public DataTemplate StepLossTemplate { get; set; }
        /// <summary>
        /// Template for empty worktable state
        /// </summary>
        public DataTemplate EmptyWorkTableTemplate { get; set; }
        /// <summary>
        /// Template for lid error
        /// </summary>
        public DataTemplate LidOpenErrorTemplate { get; set; }
        /// <summary>
        /// Template for connection failed
        /// </summary>
        public DataTemplate ConnectionFailureTemplate { get; set; }

        /// <summary>
        /// Template for close lid
        /// </summary>
        public DataTemplate CloseLidTemplate { get; set; }
        #endregion
        #region DataTemplateSelector Overrides
        /// <summary>
        /// Selects a template based on the item being passed in
        /// </summary>
        /// <param name="item">The viewmodel of the view for which the template needs to be selected</param>
        /// <param name="container">Container for the hosting control</param>
        /// <returns>The selected template for the item</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The bound content is the state wrapper, not the view model itself; selection reads
            // only its State value, so the wrapper must change when the state changes for a new
            // template to be picked.
            var StateObj = item as StateWrapper<CheckStepLossState>;

            // Returning null makes WPF fall back to its default presentation for the content, so
            // an item that is not a StateWrapper of CheckStepLossState shows no step screen rather
            // than throwing.
            if (StateObj == null)
                return null;

            switch (StateObj.State)
            {
                case CheckStepLossState.Initial:
                    {
                        return InitialTemplate;
                    }
                case CheckStepLossState.EmptyWorkTable:
                    {
                        return EmptyWorkTableTemplate;
                    }
                
                // While the check is running the step loss progress screen is shown, separate from
                // the Finished and Failed result screens.
                case CheckStepLossState.CheckingStepLoss:
                    {
                        return StepLossTemplate;
                    }
                case CheckStepLossState.Finished:
                    {
                        return SuccessTemplate;
                    }
                case CheckStepLossState.Failed:
                    {
                        return FailureTemplate;
                    }
                case CheckStepLossState.Stopped:
                    {
                        return StoppedTemplate;
                    }
                case CheckStepLossState.InstrumentNotConnected:
                    {
                        return InstrumentNotConnectedTemplate;
                    }
                // A failed connection attempt has its own screen, distinct from
                // InstrumentNotConnected.
                case CheckStepLossState.ConnectionFailed:
                    {
                        return ConnectionFailureTemplate;
                    }
                case CheckStepLossState.CloseLid:
                    {
                        return CloseLidTemplate;
                    }
                case CheckStepLossState.LidOpenError:
                    {
                        return LidOpenErrorTemplate;
                    }
                // Any state without its own case, including values added to CheckStepLossState
                // later, lands here and shows MoreStepsAheadTemplate, so a new state gets the
                // "further steps" screen until a case is added for it.
                default:
                    {
                        return MoreStepsAheadTemplate;
                    }

            }




        }
        #endregion

    }
}
