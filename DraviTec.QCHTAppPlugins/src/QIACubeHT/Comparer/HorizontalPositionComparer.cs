/*
 * Orders SampleTO or OutputPlateItemTO items by well position in row-major order, so a sorted
 * plate reads across each row before moving down. Compare loads both positions into the two
 * fields, then compares Row first and uses Column only to break a row tie.
 */
using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using System.Collections.Generic;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Comparer
{
    public class HorizontalPositionComparer<T> : IComparer<T>
    {
        /// <summary>
        /// Holds the positions of the pair being compared; Compare fills them during the type
        /// checks and reads them afterwards.
        /// </summary>
        private Position tmpPosition1;
        private Position tmpPosition2;

        public int Compare(T x, T y)
        {
            int functionReturnValue = 0;
            SampleTO sampleX = x as SampleTO;
            SampleTO sampleY = y as SampleTO;
            OutputPlateItemTO opx = x as OutputPlateItemTO;
            OutputPlateItemTO opy = y as OutputPlateItemTO;
            if (sampleX != null && sampleY != null)
            {
                tmpPosition1 = sampleX.WellPosition;
                tmpPosition2 = sampleY.WellPosition;
            }
            // This check runs after the SampleTO check, so if both casts succeed the
            // OutputPlateItemTO positions are the ones compared.
            if (opx != null && opy != null)
            {
                tmpPosition1 = opx.WellPosition;
                tmpPosition2 = opy.WellPosition;
            }
            // Row decides first: Row 1 Column 5 against Row 2 Column 0 returns -1 even though its
            // column is larger.
            if (tmpPosition1.Row < tmpPosition2.Row)
            {
                functionReturnValue = -1;
            }
            else if (tmpPosition1.Row == tmpPosition2.Row)
            {
                if (tmpPosition1.Column < tmpPosition2.Column)
                {
                    functionReturnValue = -1;
                }
                else if (tmpPosition1.Column == tmpPosition2.Column)
                {
                    functionReturnValue = 0;
                }
                else
                {
                    functionReturnValue = 1;
                }
            }
            else
            {
                functionReturnValue = 1;
            }
            return functionReturnValue;
        }
    }
}
