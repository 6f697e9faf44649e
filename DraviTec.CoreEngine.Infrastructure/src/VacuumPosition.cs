namespace DraviTec.CoreEngine.Infrastructure
{
    public enum VacuumPosition
    {
        /// <summary>
        /// None = 0 is the default, so an unset VacuumPosition means the pump connects to neither
        /// tube nor waste.
        /// </summary>
        None = 0, // Vacuum is not connected with tube or waste
        VacuumPosition1 = 1, // pump is connected with waste like waste aspirate(output is opened)
        VacuumPosition2 = 2, // pump is connected with tube (input opened
    }
}
