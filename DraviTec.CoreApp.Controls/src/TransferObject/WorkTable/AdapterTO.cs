/*
 * Holds one adapter's identity, origin coordinates and add-on flag, together with three lists of
 * the labware it carries: tubes, plates and tip racks. The constructor creates all three lists,
 * and their properties have no setters, so the lists are never null and callers fill them in
 * place. Each scalar property stores a new value and calls OnPropertyChanged with its literal name
 * only when != finds a difference.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    /// <summary>
    /// An adapter in a socket, holding tubes or plates.
    /// </summary>
    public class AdapterTO : ObjectModelBase
    {
        private string adapterId;
        private string name;
        private double originX;
        private double originY;
        private RalsatraObservableList<TubeTO> tubes;
        /// <summary>
        /// Each of these lists is named after its element type, PlateTO and TipRackTO, but holds a
        /// collection, not a single object.
        /// </summary>
        private RalsatraObservableList<PlateTO> plateTO;
        private RalsatraObservableList<TipRackTO> tipRackTO;
        private bool isAddOnAdapter;
        private DraviTec.Common.ObjectModel.QIAcubeHT.AdapterCombination adapterCombination;

        public AdapterTO()
        {
            // All three lists exist before any caller adds labware. An adapter with no labware
            // still has three empty lists, not nulls.
            this.tubes = new RalsatraObservableList<TubeTO>();
            this.plateTO = new RalsatraObservableList<PlateTO>();
            this.tipRackTO = new RalsatraObservableList<TipRackTO>();
        }

        /// <summary>
        /// The tip racks the adapter holds.
        /// </summary>
        public RalsatraObservableList<TipRackTO> TipRackTO
        {
            get { return this.tipRackTO; }
        }

        /// <summary>
        /// Whether the adapter is an add-on adapter, whose labware needs no well positions.
        /// </summary>
        public bool IsAddOnAdapter
        {
            get { return this.isAddOnAdapter; }
            set
            {
                if (this.isAddOnAdapter != value)
                {
                    this.isAddOnAdapter = value;
                    this.OnPropertyChanged("IsAddOnAdapter");
                }
            }
        }

        /// <summary>
        /// The trough positions the gantry can reach on the adapter.
        /// </summary>
        public DraviTec.Common.ObjectModel.QIAcubeHT.AdapterCombination AdapterCombination
        {
            get { return this.adapterCombination; }
            set
            {
                // AdapterCombination is compared with whatever != means for its type, then
                // replaced as a whole, so a change inside the held object is not reported.
                if (this.adapterCombination != value)
                {
                    this.adapterCombination = value;
                    this.OnPropertyChanged("AdapterCombination");
                }
            }
        }

        public RalsatraObservableList<TubeTO> Tubes
        {
            get { return this.tubes; }
        }

        public RalsatraObservableList<PlateTO> PlateTO
        {
            get { return this.plateTO; }
        }

        public string AdapterId
        {
            get { return this.adapterId; }
            set
            {
                // Strings compare by contents, so a null and an empty id count as different
                // values.
                if (this.adapterId != value)
                {
                    this.adapterId = value;
                    this.OnPropertyChanged("AdapterId");
                }
            }
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public double OriginX
        {
            get { return this.originX; }
            set
            {
                // OriginX and OriginY are set separately. Moving an adapter on both axes raises
                // two notifications, one per axis, and an unchanged axis raises none.
                if (this.originX != value)
                {
                    this.originX = value;
                    this.OnPropertyChanged("OriginX");
                }
            }
        }

        public double OriginY
        {
            get { return this.originY; }
            set
            {
                if (this.originY != value)
                {
                    this.originY = value;
                    this.OnPropertyChanged("OriginY");
                }
            }
        }
    }
}
