namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using System.Diagnostics.CodeAnalysis;
    using DraviTec.Common.Infrastructure;

    /// <summary>
    /// Interface for service to provide operation context.
    /// </summary>
    public interface IOperationContextService
    {
        /// <summary>
        /// Gets callback channel to client.
        /// </summary>
        /// <returns>Callback channel to client.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Developer requirement.")]
        IMonitoringCallback GetCallbackChannel();
    }
}
