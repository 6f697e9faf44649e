/*
 * Declares the trigger and state values that IDailyCleaningController takes as its generic
 * arguments. Most triggers have a state named for the same step, such as PourWater and
 * PouringWater.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Defines actions that can be triggered in DailyCleaning
    /// </summary>
    public enum DailyCleaningTrigger
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so inserting or reordering one
        /// changes the number of every member after it.
        /// </summary>
        CoverUnusedTips,
        RemoveUsedReagents,
        PourWater,
        CheckVacuumPump,
        FlushLines,
        WipeWasteChamber,
        Wait,
        WipeExcessLiquid,
        Finish,
        Stop,
        Restart,
        VacuumPumpFailure,
        ConnectionFailure,
        InstrumentNotConnected,
    }

    /// <summary>
    /// Defines state-values for DailyCleaning-Controller
    /// </summary>
    public enum DailyCleaningState
    {
        Initial,

        CoveringUnusedTips,

        RemovingUsedReagents,

        PouringWater,

        CheckingVacuumPump,

        FlushingLines,

        WipingWasteChamber,

        Waiting,

        WipingExcessLiquid,

        Finished,

        Stopped,

        VacuumPumpFailed,

        ConnectionFailed,

        InstrumentNotConnected,

        MoreStatesAhead,
    }
}
