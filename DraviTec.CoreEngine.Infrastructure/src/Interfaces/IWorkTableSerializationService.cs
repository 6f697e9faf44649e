namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.Common.ObjectModel.Worktable.TransferObject;

    /// <summary>
    /// Worktable Serialization Service.
    /// </summary>
    public interface IWorkTableSerializationService
    {
        /// <summary>
        /// Converts a WorktableSetup to a transfer object graph.
        /// </summary>
        /// <param name="worktableSetup">
        /// The worktable setup.
        /// </param>
        /// <returns>
        /// The transfer object.
        /// </returns>
        WorkTableSetupTO ConvertToTransferObject(WorktableSetup worktableSetup);

        /// <summary>
        /// The serialize worktable table object model.
        /// </summary>
        /// <param name="worktableSetup">
        /// The worktable Setup.
        /// </param>
        /// <param name="path">
        /// The path.
        /// </param>
        void SerializeWorktableTO(WorktableSetup worktableSetup, string path);

        /// <summary>
        /// Retrieves a preserved worktable. Domain level caller must be prepared to handle
        /// nulls and exceptions potentially thrown by the data access layer.
        /// </summary>
        /// <returns>
        /// The retrieved worktable setup.
        /// </returns>
        WorktableSetup RetrievePreservedWorktable();

        /// <summary>
        /// The preserve worktable.
        /// </summary>
        /// <param name="worktableSetup">
        /// The worktable setup.
        /// </param>
        void PreserveWorktable(WorktableSetup worktableSetup);
    }
}
