/*
 * Holds the display and assignment state of one well as properties that each report their own
 * change. Every setter follows the same order: compare the new value with the field using !=,
 * store it, then call OnPropertyChanged with the property's name as a literal string. Equal values
 * are dropped without a notification. No property here affects another, so setting IsAssigned,
 * Legend or Sample leaves the rest as they were.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// State of one well of a plate control: its position, legend, assignment and sample.
    /// </summary>
    public class WellControlTO : ObjectModelBase
    {
        private int id;
        private string name;
        private bool isAssigned;
        private bool isSelected;
        /// <summary>
        /// Starts false here, unlike the mix plate well, whose flag starts true.
        /// </summary>
        private bool isAutoCalibrated;
        private OrderType legend;
        private DraviTec.Common.ObjectModel.Worktable.Position wellPosition;
        private double wellDiameter;
        private string wellToolTip;
        private SampleTO sample;

        public int Id
        {
            get { return this.id; }
            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    // Each literal name must match its property's name, and renaming a property
                    // does not change its string.
                    this.OnPropertyChanged("Id");
                }
            }
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                // String != compares contents, so assigning an equal string built elsewhere raises
                // nothing. Null and an empty string count as different values.
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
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
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsAutoCalibrated
        {
            get { return this.isAutoCalibrated; }
            set
            {
                if (this.isAutoCalibrated != value)
                {
                    this.isAutoCalibrated = value;
                    this.OnPropertyChanged("IsAutoCalibrated");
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

        public DraviTec.Common.ObjectModel.Worktable.Position WellPosition
        {
            get { return this.wellPosition; }
            set
            {
                // WellPosition is compared with whatever != means for the Position type, then
                // replaced as a whole. Changing a member of the same Position object raises
                // nothing here.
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
                // A NaN compares unequal to itself, so assigning NaN again raises the notification
                // every time.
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
                if (this.wellToolTip != value)
                {
                    this.wellToolTip = value;
                    this.OnPropertyChanged("WellToolTip");
                }
            }
        }

        public SampleTO Sample
        {
            get { return this.sample; }
            set
            {
                // For SampleTO, != compares references unless the type defines its own operator.
                // Assigning null when a sample is set counts as a change.
                if (this.sample != value)
                {
                    this.sample = value;
                    this.OnPropertyChanged("Sample");
                }
            }
        }
    }
}
