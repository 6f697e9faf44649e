namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// The simulation event creator.
    /// </summary>
    public interface ISimulationEventCreator
    {
        /// <summary>
        /// The set simulated vacuum.
        /// </summary>
        /// <param name="pressure">
        /// The pressure.
        /// </param>
        void SetSimulatedVacuum(double pressure);

        /// <summary>
        /// The reset simulated vacuum.
        /// </summary>
        void ResetSimulatedVacuum();
    }
}
