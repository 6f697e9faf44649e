/*
 * Holds the state of one output well as properties that each report their own change. Every setter
 * compares the new value with the field using !=, stores it and calls OnPropertyChanged with the
 * property's literal name; equal values are dropped without a notification. IsWellReadOnly,
 * IsAssigned and IsSelected are separate flags, and no setter checks one against another, so a
 * read-only well can still be set assigned or selected through this object.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// State of one output well: its position, legend, assignment and the column its content comes from.
    /// </summary>
    public class WellTargetTO : ObjectModelBase
    {
        private int id;
        private bool isAssigned;
        private bool isSelected;
        private bool isWellReadOnly;
        private OrderType legend;
        /// <summary>
        /// Nullable, so a well may have no origin column. Null stays distinct from every number,
        /// including zero.
        /// </summary>
        private int? originColumn;
        private DraviTec.Common.ObjectModel.Worktable.Position wellPosition;
        private double wellDiameter;
        private string wellToolTip;

        public int Id
        {
            get { return this.id; }
            set
            {
                // Id is only stored, and nothing here keeps ids unique across wells.
                if (this.id != value)
                {
                    this.id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        public bool IsAssigned
        {
            get { return this.isAssigned; }
            set
            {
                if (this.isAssigned != value)
                {
                    this.isAssigned = value;
                    this.OnPropertyChanged("IsAssigned");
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
                    // Selection is a plain flag here, so selecting one well does not clear any
                    // other.
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsWellReadOnly
        {
            get { return this.isWellReadOnly; }
            set
            {
                if (this.isWellReadOnly != value)
                {
                    this.isWellReadOnly = value;
                    this.OnPropertyChanged("IsWellReadOnly");
                }
            }
        }

        public OrderType Legend
        {
            get { return this.legend; }
            set
            {
                if (this.legend != value)
                {
                    this.legend = value;
                    this.OnPropertyChanged("Legend");
                }
            }
        }

        public int? OriginColumn
        {
            get { return this.originColumn; }
            set
            {
                // Nullable comparison: null against 3 differs and null against null does not.
                // Clearing an already empty value raises nothing, and neither does setting 3 over
                // 3.
                if (this.originColumn != value)
                {
                    this.originColumn = value;
                    this.OnPropertyChanged("OriginColumn");
                }
            }
        }

        public DraviTec.Common.ObjectModel.Worktable.Position WellPosition
        {
            get { return this.wellPosition; }
            set
            {
                if (this.wellPosition != value)
                {
                    this.wellPosition = value;
                    this.OnPropertyChanged("WellPosition");
                }
            }
        }

        public double WellDiameter
        {
            get { return this.wellDiameter; }
            set
            {
                // A NaN diameter compares unequal to itself, so it is reported on every
                // assignment.
                if (this.wellDiameter != value)
                {
                    this.wellDiameter = value;
                    this.OnPropertyChanged("WellDiameter");
                }
            }
        }

        public string WellToolTip
        {
            get { return this.wellToolTip; }
            set
            {
                // Strings compare by contents, so a null and an empty tooltip count as different
                // values.
                if (this.wellToolTip != value)
                {
                    this.wellToolTip = value;
                    this.OnPropertyChanged("WellToolTip");
                }
            }
        }
    }
}
