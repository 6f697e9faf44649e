/*
 * Carries the trough entries of one adapter in a plain List created by the constructor; the getter
 * returns that same list for callers to fill.
 */
using System.Collections.Generic;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class TroughAdapterTO
    {
        private List<TroughControlTO> troughAdapterSummaryTO;

        public TroughAdapterTO()
        {
            this.troughAdapterSummaryTO = new List<TroughControlTO>();
        }

        public List<TroughControlTO> TroughAdapterSummaryTO
        {
            get
            {
                return troughAdapterSummaryTO;
            }
        }
    }
}
