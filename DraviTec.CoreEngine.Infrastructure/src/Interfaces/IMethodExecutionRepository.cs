/*
 * Stores and reads method execution durations per method name, each scoped to a connected
 * instrument. MethodFloatingAverage returns one double for each method name.
 */
namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using Common.Infrastructure;
    using ObjectModel.Execution;
    using System.Collections.Generic;
    
    public interface IMethodExecutionRepository
    {
        IList<ExecutionDurationMethods> MethodExecutionDetails();

        void AddDuration(string methodName, double duration, Instrument connectedInstrument);

        Dictionary<string, double> MethodFloatingAverage(Instrument connectedInstrument);

        /// <summary>
        /// Batch form of AddDuration: it takes many duration samples for each method name in one
        /// call.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "try only")]
        void AddDurationDictionary(Dictionary<string, List<double>> durationDictionary, Instrument connectedInstrument);
    }
}
