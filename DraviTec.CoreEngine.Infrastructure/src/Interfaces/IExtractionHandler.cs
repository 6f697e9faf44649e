namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using DraviTec.Common.ObjectModel.Enumerations;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// Is the interface for the extraction handler class.
    /// </summary>
    public interface IExtractionHandler
    {
        /// <summary>
        /// Methods sends commands to the instrument for parking the tip.
        /// </summary>
        void ParkTip();

        /// <summary>
        /// Methods sends commands to the instrument for taking parked tip.
        /// </summary>
        /// <param name="contaminationList">Holds the instance of Liquid class.</param>
        void TakeParkedTip(Liquid[] contaminationList);

        /// <summary>
        /// This method to be used to move pinch valve
        /// </summary>
        /// <param name="pinchValvePosition">holds type of pinch valve position.</param>
        /// <returns>Represents the liquidhandlingthe method.</returns>
        ILiquidHandlingMethod MovePinchValve(PinchValvePosition pinchValvePosition);

        /// <summary>
        /// This method will handle during unclogging process.
        /// </summary>
        /// <param name="generateVacuumMethod">holds the generateVacumeMethod</param>
        /// <param name="holdVacuumMethod">holds the holdVaccum method.</param>
        /// <returns>return ILiquidHandling interface.</returns>
        ILiquidHandlingMethod ShowCloggingWellDialog(
           ILiquidHandlingMethod generateVacuumMethod, ILiquidHandlingMethod holdVacuumMethod);

        /// <summary>
        /// This method to be used to generate the vacuum
        /// </summary>
        /// <param name="targetPressure">holds the double value of traget pressure.</param>
        /// <param name="switchOn">holds the boolean vakue.</param>
        /// <param name="ignoreFeedback">holds the boolean value.</param>
        /// <param name="timeout">holds the double value.</param>
        /// <returns>Return interface ILiquidHandlingMethod.</returns>
        ILiquidHandlingMethod GenerateVacuum(double targetPressure, bool switchOn, bool ignoreFeedback, double timeout);

        /// <summary>
        /// This method to be used to Hold the vacuum
        /// </summary>
        /// <param name="duration">holds the int valve of duration.</param>
        /// <param name="userConfirmation">holds the boolean value.</param>
        /// <returns>return interface ILiquidHandlingMethod.</returns>
        ILiquidHandlingMethod HoldVacuum(int duration, bool userConfirmation);

        /// <summary>
        /// this function performs the plate detection test on the instrument.
        /// </summary>
        /// <param name="initialPressure">This is the initial pressure to be generated in the instrument before detecting the plate.</param>
        /// <returns>return interface ILiquidHandlingMethod.</returns>
        ILiquidHandlingMethod PlateDetectionTest(double initialPressure);

        /// <summary>
        /// This function performs the open system test in the instrument.
        /// </summary>
        /// <returns>return interface ILiquidHandlingMethod.</returns>
        ILiquidHandlingMethod OpenSystemTest();

        /// <summary>
        /// to be used to move carriage
        /// </summary>
        /// <param name="carriagePosition">holds the instance of carriage position.</param>
        /// <param name="preMovePause">holds the pause before the move.</param>
        /// <param name="shakeOffDrips">holdd the boolean value.</param>
        /// <param name="touchOffDrips">holds the boolean value.</param>
        /// <returns>return the interface of liquidhandlingmethod.</returns>
        ILiquidHandlingMethod MoveCarriage(CarriagePosition carriagePosition, int preMovePause, bool shakeOffDrips, bool touchOffDrips);

        /// <summary>
        /// to be used to attach carriage
        /// </summary>
        /// <returns>return the interface of liquidhandlingmethod.</returns>
        ILiquidHandlingMethod AttachCarriage();

        /// <summary>
        /// to be used to break the carriage seal
        /// </summary>
        /// <param name="preMovePause">holds the pause before the move.</param>
        /// <returns>return the interface of liquidhandlingmethod.</returns>
        ILiquidHandlingMethod BreakCarriageSeal(int preMovePause);

        /// <summary>
        /// to be used to detach carriage
        /// </summary>
        /// <returns>return the interface of liquidhandlingmethod.</returns>
        ILiquidHandlingMethod DetachCarriage();

        /// <summary>
        /// to be used to move carriage to park or under vacuum
        /// </summary>
        /// <param name="targetPosition">holds the carriage position.</param>
        /// <returns>return the interface of ILiquidHandlingMethod.</returns>
        ILiquidHandlingMethod MoveCarriageToPosition(CarriagePosition targetPosition);
        
        /// <summary>
        /// to be used to shake off drips
        /// </summary>
        /// <returns>return the interface of liquidhandlingmethod.</returns>
        ILiquidHandlingMethod ShakeOffFilterPlateDrips();

        /// <summary>
        /// to be used to touch off drips
        /// </summary>
        /// <returns>return the interface of liquidhandlingmethod.</returns>
        ILiquidHandlingMethod TouchOffFilterPlateDrips();

        /// <summary>
        /// to be used to move carriage to the target position.
        /// </summary>
        /// <param name="targetPosition">holds the instance of CarriagePosition</param>
        void ExecuteCarriageMovement(CarriagePosition targetPosition);
    }
}
