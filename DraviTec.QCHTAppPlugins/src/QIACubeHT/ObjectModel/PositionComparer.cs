/*
 * Sorts TubeTO items by the Label of their Position, comparing ordinally and ignoring case,
 * through both the generic and the non-generic comparer interfaces.
 */
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using System.Collections;
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    public class PositionComparer : IComparer, IComparer<TubeTO>
    {
        public int Compare(object x, object y)
        {
            TubeTO tX = x as TubeTO;
            TubeTO tY = y as TubeTO;

            // Labels compare character by character, not by number: "A10" sorts before "a2"
            // because '1' precedes '2' once case is ignored.
            return (string.Compare(tX.Position.Label, tY.Position.Label, System.StringComparison.OrdinalIgnoreCase));
        }

        public int Compare(TubeTO x, TubeTO y)
        {
            return (string.Compare(x.Position.Label, y.Position.Label, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
