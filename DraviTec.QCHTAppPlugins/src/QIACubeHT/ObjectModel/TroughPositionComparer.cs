/*
 * Orders trough positions by the capacity of their supported trough, smallest first. The
 * non-generic and generic interfaces are implemented with the same comparison, so both give
 * identical results.
 */
using System.Collections;
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    public class TroughPositionComparer : IComparer, IComparer<Common.ObjectModel.QIAcubeHT.TroughPosition>
    {
        #region IComparer Members

        /// <summary>
        /// Default Comparer function
        /// </summary>
        public int Compare(object x, object y)
        {
            // Arguments that are not TroughPosition make these casts throw InvalidCastException.
            var a = (Common.ObjectModel.QIAcubeHT.TroughPosition)x;
            var b = (Common.ObjectModel.QIAcubeHT.TroughPosition)y;

            // For example, capacities 10 and 20 give -1, so the smaller trough sorts first.
            if (a.SupportedTrough.Capacity > b.SupportedTrough.Capacity)
                return 1;
            else if (a.SupportedTrough.Capacity < b.SupportedTrough.Capacity)
                return -1;

            // Equal capacities give 0, leaving their relative order to the sort algorithm.
            return 0;
        }

        #endregion

        #region IComparer<TroughPosition> Members

        public int Compare(Common.ObjectModel.QIAcubeHT.TroughPosition x, Common.ObjectModel.QIAcubeHT.TroughPosition y)
        {
            if (x.SupportedTrough.Capacity > y.SupportedTrough.Capacity)
                return 1;
            else if (x.SupportedTrough.Capacity < y.SupportedTrough.Capacity)
                return -1;

            return 0;
        }

        #endregion
    }
}
