using System;
using System.Collections;
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    /// <summary>
    /// Class that implements the IComparer and IComparer{Reagent} interfaces to sort reagents in ascending order of volume.
    /// </summary>
    public class ReagentComparer : IComparer, IComparer<Reagent>
    {
        /// <summary>
        /// Comparator method for sorting using Object type arguments.
        /// </summary>
        /// <param name="x">First Reagent object to compare</param>
        /// <param name="y">Second Reagent object to compare</param>
        /// <returns>If x is greater than y, return 1; if equal, return 0; if x is less than y, return -1</returns>
        public int Compare(Object x, Object y)
        {
            // A null argument or a non-Reagent object becomes null here, so reading Volume below
            // throws NullReferenceException.
            Reagent rgnt1 = x as Reagent;
            Reagent rgnt2 = y as Reagent;
            if (rgnt1.Volume > rgnt2.Volume)
                return 1;
            // Equal volumes give 0, and List.Sort and Array.Sort are unstable, so equal-volume
            // reagents may end up in any order.
            if (rgnt1.Volume < rgnt2.Volume)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Comparator method for sorting using Reagent type arguments.
        /// </summary>
        /// <param name="x">First Reagent object to compare</param>
        /// <param name="y">Second Reagent object to compare</param>
        /// <returns>If x is greater than y, return 1; if equal, return 0; if x is less than y, return -1</returns>
        public int Compare(Reagent x, Reagent y)
        {
            // Matches the object overload's ordering, so both interfaces sort alike.
            if (x.Volume > y.Volume)
                return 1;
            if (x.Volume < y.Volume)
                return -1;
            else
                return 0;
        }
    }
}
