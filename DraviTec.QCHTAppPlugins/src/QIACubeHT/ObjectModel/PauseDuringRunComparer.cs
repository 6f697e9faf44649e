/*
 * Treats PauseDuringRun objects with the same Name as equal, using ordinal string equality; a null
 * Name hashes to 0, and two null Names compare equal.
 */
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    public class PauseDuringRunComparer : IEqualityComparer<PauseDuringRun>
    {
        bool IEqualityComparer<PauseDuringRun>.Equals(PauseDuringRun x, PauseDuringRun y)
        {
            return (x.Name == y.Name);
        }

        int IEqualityComparer<PauseDuringRun>.GetHashCode(PauseDuringRun obj)
        {
            return obj.Name == null ? 0 : obj.Name.GetHashCode();
        }
    }
}
