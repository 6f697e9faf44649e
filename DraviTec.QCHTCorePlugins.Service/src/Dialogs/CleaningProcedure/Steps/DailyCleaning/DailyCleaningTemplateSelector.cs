using DraviTec.CoreApp.Infrastructure.Utility;
using System.Windows;
using System.Windows.Controls;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Picks the screen for a daily cleaning state. Each known DailyCleaningState has its own
    /// template property, set from XAML. If a property is left unset, it is null and that state
    /// gets no screen from this selector.
    /// </summary>
    public class DailyCleaningTemplateSelector : DataTemplateSelector
    {
        #region Templates

        /// <summary>
        /// The backing fields are reached only through the matching properties below, and
        /// SelectTemplate reads the properties.
        /// </summary>
        private DataTemplate initialTemplate;

        private DataTemplate coveringUnusedTipsTemplate;

        private DataTemplate removingUsedReagentsTemplate;

        private DataTemplate pouringWaterTemplate;

        private DataTemplate flushingLineTemplate;

        private DataTemplate wipingWasteChamberTemplate;

        private DataTemplate waitingTemplate;

        private DataTemplate wipingExcessLiquidTemplate;

        private DataTemplate finishedTemplate;

        private DataTemplate stoppedTemplate;

        private DataTemplate vacuumPumpFailedTemplate;

        private DataTemplate connectionFailedTemplate;

        private DataTemplate instrumentNotConnectedTemplate;

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.Initial"/> view state.
        /// </summary>
        public DataTemplate InitialTemplate { set => initialTemplate = value; get => initialTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.CoveringUnusedTips"/> view state.
        /// </summary>
        public DataTemplate CoveringUnusedTipsTemplate { set => coveringUnusedTipsTemplate = value; get => coveringUnusedTipsTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.RemovingUsedReagents"/> view state.
        /// </summary>
        public DataTemplate RemovingUsedReagentsTemplate { set => removingUsedReagentsTemplate = value; get => removingUsedReagentsTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.PouringWater"/> view state.
        /// </summary>
        public DataTemplate PouringWaterTemplate { set => pouringWaterTemplate = value; get => pouringWaterTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.FlushingLines"/> view state.
        /// </summary>
        public DataTemplate FlushingLineTemplate { set => flushingLineTemplate = value; get => flushingLineTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.WipingWasteChamber"/> view state.
        /// </summary>
        public DataTemplate WipingWasteChamberTemplate { set => wipingWasteChamberTemplate = value; get => wipingWasteChamberTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.Waiting"/> view state.
        /// </summary>
        public DataTemplate WaitingTemplate { set => waitingTemplate = value; get => waitingTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.WipingExcessLiquid"/> view state.
        /// </summary>
        public DataTemplate WipingExcessLiquidTemplate { set => wipingExcessLiquidTemplate = value; get => wipingExcessLiquidTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.Finished"/> view state.
        /// </summary>
        public DataTemplate FinishedTemplate { set => finishedTemplate = value; get => finishedTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.Stopped"/> view state.
        /// </summary>
        public DataTemplate StoppedTemplate { set => stoppedTemplate = value; get => stoppedTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.VacuumPumpFailed"/> view state.
        /// </summary>
        public DataTemplate VacuumPumpFailedTemplate { set => vacuumPumpFailedTemplate = value; get => vacuumPumpFailedTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.ConnectionFailed"/> view state.
        /// </summary>
        public DataTemplate ConnectionFailedTemplate { set => connectionFailedTemplate = value; get => connectionFailedTemplate; }

        /// <summary>
        /// Gets or sets the template for the <see cref="DailyCleaningState.InstrumentNotConnected"/> view state.
        /// </summary>
        public DataTemplate InstrumentNotConnectedTemplate { set => instrumentNotConnectedTemplate = value; get => instrumentNotConnectedTemplate; }

        /// <summary>
        /// Gets or sets the template for all other <see cref="DailyCleaningState"/>s.
        /// </summary>
        public DataTemplate MoreStepsAheadTemplate { get; set; }

        #endregion Templates

        #region DataTemplateSelector

        /// <summary>
        /// The thing is we must be able to identify when template should be changed.
        /// Unfortunately here we don't know much. We only know what is the item to bind.
        /// Let's assume that if binding changes than's time to change template.
        /// </summary>
        public override DataTemplate SelectTemplate(
           object item, DependencyObject container)
        {
            // WPF calls SelectTemplate when the bound content is replaced, not when a property of
            // the same object changes. A new wrapper is therefore needed for each state for the
            // screen to switch.
            var stateItem = item as StateWrapper<DailyCleaningState>;

            // Items that are not a StateWrapper of DailyCleaningState, including null content, get
            // no template from this selector.
            if (stateItem == null)
            {
                return null;
            }

            // Every state with a dedicated screen needs its own case here. A state listed only in
            // the enum falls through to the default below.
            switch (stateItem.State)
            {
                case DailyCleaningState.Initial: return InitialTemplate;
                case DailyCleaningState.CoveringUnusedTips: return CoveringUnusedTipsTemplate;
                case DailyCleaningState.RemovingUsedReagents: return RemovingUsedReagentsTemplate;
                case DailyCleaningState.PouringWater: return PouringWaterTemplate;
                // FlushingLines maps to the property named FlushingLineTemplate, so XAML must set
                // that exact name.
                case DailyCleaningState.FlushingLines: return FlushingLineTemplate;
                case DailyCleaningState.WipingWasteChamber: return WipingWasteChamberTemplate;
                case DailyCleaningState.Waiting: return WaitingTemplate;
                case DailyCleaningState.WipingExcessLiquid: return WipingExcessLiquidTemplate;
                case DailyCleaningState.Finished: return FinishedTemplate;
                case DailyCleaningState.Stopped: return StoppedTemplate;
                case DailyCleaningState.VacuumPumpFailed: return VacuumPumpFailedTemplate;
                case DailyCleaningState.ConnectionFailed: return ConnectionFailedTemplate;
                case DailyCleaningState.InstrumentNotConnected: return InstrumentNotConnectedTemplate;
                // Any state without a case, including states added to the enum later, shows
                // MoreStepsAheadTemplate. If that is unset too, the result is null.
                default: return MoreStepsAheadTemplate;
            }
        }

        #endregion DataTemplateSelector
    }
}
