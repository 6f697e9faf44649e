namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;

    /// <summary>
    /// Provides information which well and whereabouts are available in the instrument at runtime.
    /// Protocol steps must be checked against this type. At runtime, this type acts as a check for whether liquid is available, or not.
    /// </summary>
    public interface IRuntimeInventory
    {
        /// <summary>
        /// This is required for auto pickup process to displays the Output plate socket state after pickup.
        /// </summary>
        WorktableSocket SocketOfFilterPlate { get; }

        /// <summary>
        /// This is required for auto pickup process to displays the output plate socket state after pickup.
        /// </summary>
        WorktableSocket SocketOfOutputPlate { get; }

        /// <summary>
        /// Add liquid to well.
        /// </summary>
        /// <param name="liquidId">
        /// The liquid id.
        /// </param>
        /// <param name="well">
        /// The well.
        /// </param>
        /// <param name="volume">
        /// The volume.
        /// </param>
        void AddLiquidToWell(double liquidId, WellIdentifier well, QGVolume volume);

        /// <summary>
        /// Gets in persection liquid height after volume delta.
        /// </summary>
        /// <param name="well">
        /// The well.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        double GetCalculatedLiquidLevel(WellIdentifier well);

        /// <summary>
        /// Gets in persection liquid height after volume delta.
        /// </summary>
        /// <param name="well">
        /// The well.
        /// </param>
        /// <param name="volumeDelta">
        /// The volume delta.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        double GetCalculatedLiquidLevelAfterVolumeDelta(WellIdentifier well, QGVolume volumeDelta);

        /// <summary>
        /// To get the row and cloumn where tip units need to move for tip pickup.
        /// </summary>
        /// <param name="capacity">
        /// filter capacity.
        /// </param>
        /// <param name="socketName">
        /// The socket Name.
        /// </param>
        /// <returns>
        /// well identifier.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "Design decision")]
        WellIdentifier GetCleanTipPosition(QGVolume capacity, string socketName = null);

        /// <summary>
        /// Process liquid concentration for the specified well.
        /// </summary>
        /// <param name="well">The well identifier.</param>
        void GetLiquidConcentration(WellIdentifier well);

        /// <summary>
        /// The get parked tip position for liquid.
        /// </summary>
        /// <param name="contaminationList">
        /// The contamination list.
        /// </param>
        /// <returns>
        /// The parkPosition.
        /// </returns>
        Position2D GetParkedTipPosition(Liquid[] contaminationList);

        /// <summary>
        /// Get well identifier for a liquid.
        /// </summary>
        /// <param name="liquidId">
        /// The liquid id.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        Dictionary<WellIdentifier, QGVolume> GetWellIdentifierForLiquid(string liquidId);

        /// <summary>
        /// Get wells containing a specific liquid with ingredients.
        /// </summary>
        /// <param name="liquid">
        /// The liquid.
        /// </param>
        /// <param name="volume">
        /// The volume.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        Dictionary<WellIdentifier, QGVolume> GetWellIdentifierForLiquidWithVolume(Liquid liquid, QGVolume volume);

        /// <summary>
        /// Get list of ingredients of a specified well.
        /// </summary>
        /// <param name="well"> The well </param>
        /// <returns> The result.</returns>
        List<Liquid> GetWellIngredients(WellIdentifier well);

        /// <summary>
        /// To park the current tip after utilization.
        /// </summary>
        /// <exception cref="DraviTecException">
        /// Thrown when there's no enough room for parking.
        /// when the current timestamp not available for parking</exception>
        void ParkCurrentTip();

        /// <summary>
        /// Update liquid height for a specified well identifier.
        /// </summary>
        /// <param name="newLiquidLevel">
        /// new liquid level
        /// </param>
        /// <param name="well">
        /// well identifier
        /// </param>
        void UpdateLiquidLevel(double newLiquidLevel, WellIdentifier well);

        /// <summary>
        /// Update liquid volume for a specific well.
        /// </summary>
        /// <param name="newVolume">
        /// The new volume.
        /// </param>
        /// <param name="well">
        /// The well.
        /// </param>
        void UpdateLiquidVolume(QGVolume newVolume, WellIdentifier well);

        /// <summary>
        /// Update liquid volume delta for a specific well.
        /// </summary>
        /// <param name="deltaVolume">
        /// The new volume.
        /// </param>
        /// <param name="well">
        /// The well.
        /// </param>
        void UpdateLiquidVolumeDelta(QGVolume deltaVolume, WellIdentifier well);

        /// <summary>
        /// Update runtime inventory with a worktable setup.
        /// </summary>
        /// <param name="worktableSetup">
        /// The worktable setup.
        /// </param>
        void UpdateWorktableSetup(WorktableSetup worktableSetup);

        /// <summary>
        /// The get refill tip position.
        /// </summary>
        /// <param name="capacity">
        /// The capacity.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        List<WellIdentifier> GetRefillTipPosition(QGVolume capacity);

        /// <summary>
        /// The make tips available in inventory.
        /// </summary>
        /// <param name="wellIdentifiers">
        /// The well identifiers.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        WellIdentifier MakeTipsAvailableInInventory(List<WellIdentifier> wellIdentifiers);

        /// <summary>
        /// Get the calculated volume for a given liquid level and labware.
        /// </summary>
        /// <param name="liquidLevel">The liquid level.</param>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <returns>The calculated volume for the liquid level.</returns>
        QGVolume GetVolumeForDetectedLiquidLevel(double liquidLevel, WellIdentifier wellIdentifier);

        /// <summary>
        /// The get tip position that was parked with liquid id.
        /// </summary>
        /// <param name="liquidId">
        /// The liquid id.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        WellIdentifier GetTipPositionThatWasParkedWithLiquidId(string liquidId);

        /// <summary>
        /// The add parked tips.
        /// </summary>
        /// <param name="liquidId">
        /// The liquid id.
        /// </param>
        /// <param name="well">
        /// The well.
        /// </param>
        void AddParkedTips(string liquidId, WellIdentifier well);

        /// <summary>
        /// The remove parked tips.
        /// </summary>
        /// <param name="liquidId">
        /// The liquid id.
        /// </param>
        void RemoveParkedTips(string liquidId);

        /// <summary>
        /// The remove parked tip from possition.
        /// </summary>
        /// <param name="wellIdentifier">
        /// The well identifier.
        /// </param>
        void RemoveParkedTipFromPosition(WellIdentifier wellIdentifier);

        /// <summary>
        /// Make parked tips unavailable.
        /// </summary>
        void MakeParkedTipsUnavailable();

        /// <summary>
        /// The update liquid concentration.
        /// </summary>
        /// <param name="destinationLiquidWell">
        /// The destination liquid well.
        /// </param>
        /// <param name="sourceLiquid">
        /// The source liquid.
        /// </param>
        /// <exception cref="DraviTecException">
        /// Invalid well count for liquid id. Expected count = 1.
        /// </exception>
        void UpdateLiquidConcentration(WellIdentifier destinationLiquidWell, Liquid sourceLiquid);

        /// <summary>
        /// Gets a reference to the current global liquid map, containing available liquids and their positions and
        /// available volumes in the workbench of the instrument at runtime.
        /// </summary>
        Dictionary<WellIdentifier, LiquidContainer> GlobalLiquidMap { get; }

        /// <summary>
        /// Gets the liquid map including concentrations.
        /// </summary>
        /// <returns>The liquid map for liquids that need concentrations.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Require method.")]
        Dictionary<WellIdentifier, LiquidContainer> GetLiquidMapForConcentration();

        /// <summary>
        /// Report change in liquid for Both instruments at QHTS level.
        /// </summary>
        /// <param name="liquidInfo">Liquid information.</param>
        /// <param name="entireColumnQCHT">value to decide if we need full column support for QHTS.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "Design decision")]
        void ReportLiquidStateForBothInstrument(LiquidInformation liquidInfo, bool entireColumnQCHT = true);

        /// <summary>
        /// Gets the Socket having the output plate.
        /// </summary>
        /// <returns>The socket.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "not wanted")]
        WorktableSocket GetCurrentSocketOfFilterPlate();

        /// <summary>
        /// Updates and notify state of all wells of Filter and Output plate.
        /// </summary>
        /// <param name="liquidState">The liquid state.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="usersChoice">The users choice.</param>
        /// <exception cref="DraviTecException">Thrown in case of invalid LiquidState.</exception>
        void UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(
            LiquidState liquidState,
            DraviTecException exception,
            StatusMessage usersChoice);

        /// <summary>
        /// Updates and notify state of all wells of Filter and Output plate.
        /// </summary>
        /// <param name="liquidState">The liquid state.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="usersChoice">The users choice.</param>
        /// <param name="socketName">Name of the socket.</param>
        void UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(
            LiquidState liquidState,
            DraviTecException exception,
            StatusMessage usersChoice,
            string socketName);

        /// <summary>
        /// Updates and notify state of one well of Filter and Output plate.
        /// </summary>
        /// <param name="well">The well number.</param>
        /// <param name="liquidState">The liquid state.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="notification">The notification.</param>
        void UpdateAndNotifyLiquidStateOfSingleWellOnFilterAndOutputPlate(
            LiquidContainer well,
            LiquidState liquidState,
            DraviTecException exception,
            Notification notification);

        /// <summary>
        /// Updates and notify state of all wells of Filter and Output plate, when exception occurs on a socket.
        /// </summary>
        /// <param name="liquidState">State of the liquid.</param>
        /// <param name="exception">The exception occured on socket.</param>
        /// <param name="notification">The notification.</param>
        void UpdateAndNotifySocketExceptionOnFilterAndOutputPlate(LiquidState liquidState, DraviTecException exception, Notification notification);

        /// <summary>
        /// Updates and notify state of all wells of Filter and Output plate, when exception occurs on a socket.
        /// </summary>
        /// <param name="liquidState">State of the liquid.</param>
        /// <param name="exception">The exception occured on socket.</param>
        /// <param name="notification">The notification.</param>
        /// <param name="socketName">Name of the socket.</param>
        void UpdateAndNotifySocketExceptionOnFilterAndOutputPlate(LiquidState liquidState, DraviTecException exception, Notification notification, string socketName);

        /// <summary>
        /// Finalizes liquid states on output plate at end of execution.
        /// </summary>
        void FinalizeLiquidStatesOnOutputPlate();
    }
}
