/*
 * Holds the display state of one mix plate well: label, tube colour, legend, position, diameter
 * and calibration flag. Each setter stores a value and calls OnPropertyChanged with the property's
 * literal name only when the value differs.
 */
using System.Windows.Media;
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// One well of a mix plate.
    /// </summary>
    public class WellMixPlateTO : ObjectModelBase
    {
        private string label;
        /// <summary>
        /// Color is a struct, so != compares colour values. A new object holds the default Color
        /// until TubeColor is set.
        /// </summary>
        private Color tubeColor;
        private OrderType legend;
        /// <summary>
        /// Starts true, so a new mix plate well counts as auto calibrated until it is set
        /// otherwise. The well control's flag starts false.
        /// </summary>
        private bool isAutoCalibrated = true;
        private DraviTec.Common.ObjectModel.Worktable.Position wellPosition;
        private double wellDiameter;

        public string Label
        {
            get { return this.label; }
            set
            {
                if (this.label != value)
                {
                    this.label = value;
                    this.OnPropertyChanged("Label");
                }
            }
        }

        public Color TubeColor
        {
            get { return this.tubeColor; }
            set
            {
                // Setting an equal colour, even one built from another source, raises no
                // notification.
                if (this.tubeColor != value)
                {
                    this.tubeColor = value;
                    this.OnPropertyChanged("TubeColor");
                }
            }
        }

        public DraviTec.Common.ObjectModel.Worktable.Position WellPosition
        {
            get { return this.wellPosition; }
            set
            {
                // The Position is replaced as a whole, and a change inside the held Position
                // object is not reported here.
                if (this.wellPosition != value)
                {
                    this.wellPosition = value;
                    this.OnPropertyChanged("WellPosition");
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
    }
}
