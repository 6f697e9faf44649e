/*
 * Holds one tip position group: its id, its availability and selection flags, and its positions as
 * a list of PositionTO. The flags report changes only when they differ. The list is created once
 * and exposed without a setter, so what it holds can change but the list itself cannot be
 * replaced.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// One tip position group of a tip rack control.
    /// </summary>
    public class WellTipRackTO : ObjectModelBase
    {
        private int id;
        private bool isAvailable;
        private bool isSelected;
        private RalsatraObservableList<PositionTO> wellPosition;

        public WellTipRackTO()
        {
            // Created here so WellPosition is never null, and the property has no setter to
            // replace it.
            this.wellPosition = new RalsatraObservableList<PositionTO>();
        }

        public int Id
        {
            get { return this.id; }
            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        public bool IsAvailable
        {
            get { return this.isAvailable; }
            set
            {
                // Availability and selection are independent, and nothing here stops an
                // unavailable group from being selected.
                if (this.isAvailable != value)
                {
                    this.isAvailable = value;
                    this.OnPropertyChanged("IsAvailable");
                }
            }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public RalsatraObservableList<PositionTO> WellPosition
        {
            get { return this.wellPosition; }
        }
    }
}
