/*
 * Describes one well of a custom plate for display: its legend order type, label, position, tube
 * color, selection and availability flags, diameter and target summary. Every property except
 * TubeColor stores a new value and calls OnPropertyChanged with its name only when the value
 * differs, so setting an unchanged value notifies nothing.
 */
using System.Windows.Media;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.Common.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class CustomPlateTO :ObjectModelBase
    {

        private bool isAvailable;
        private bool isSelected;
        private double wellDiameter;
        private string label;
        private OrderType legend;
        private Position wellPosition;
        private WellTargetSummaryTO wellTargetSummary;
        private Color tubecolor;
        public CustomPlateTO()
        {

        }

        public OrderType Legend
        {
            get { return legend; }
            set 
            { 
                if (this.legend != value)
                {
                    this.legend = value;
                    this.OnPropertyChanged("Legend");
                }
            }
        }

        public string Label
        {
            get { return label; }
            set 
            { 
                // Strings compare by value, so a new string with the same characters raises no
                // notification.
                if (this.label != value)
                {
                    this.label = value;
                    this.OnPropertyChanged("Label");
                }
            }
        }

        public Position WellPosition
        {
            get { return wellPosition; }
            set 
            { 
                if (this.wellPosition != value)
                {
                    this.wellPosition = value;
                    this.OnPropertyChanged("WellPosition");
                }
            }
        }

        public Color TubeColor
        {
            get { return tubecolor; }
            // Unlike the other properties, this setter assigns unconditionally and calls no
            // OnPropertyChanged, so a color set after binding reaches the view only when something
            // reads the property again.
            set { this.tubecolor = value; }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // IsSelected and IsAvailable are independent flags; nothing here stops a well from
                // being selected while it is unavailable.
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsAvailable
        {
            get { return isAvailable; }
            set
            {
                if (this.isAvailable != value)
                {
                    this.isAvailable = value;
                    this.OnPropertyChanged("IsAvailable");
                }
            }
        }

        public double WellDiameter
        {
            get { return wellDiameter; }
            set
            {
                // NaN never equals itself, so setting NaN passes this check and notifies on every
                // assignment, even when the diameter is already NaN.
                if (this.wellDiameter != value)
                {
                    this.wellDiameter = value;
                    this.OnPropertyChanged("WellDiameter");
                }
            }
        }

        public WellTargetSummaryTO WellTargetSummary
        {
            get { return wellTargetSummary; }
            set
            {
                if (this.wellTargetSummary != value)
                {
                    this.wellTargetSummary = value;
                    this.OnPropertyChanged("WellTargetSummary");
                }
            }
        }
    }
}
