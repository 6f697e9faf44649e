/*
 * Holds a well's sample in four fields; each property stores a new value and raises a change
 * notification for its own name only when the value differs, and SampleName reads and writes
 * through Name.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// The sample held in a well.
    /// </summary>
    public class SampleTO : ObjectModelBase
    {
        private string name;
        private double concentration;
        private string concentrationUnit;
        private string description;

        public string Name
        {
            get { return this.name; }
            set
            {
                // String != compares contents, so assigning an equal string raises nothing, while
                // null and the empty string count as different.
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the sample (its name).
        /// </summary>
        public string SampleName
        {
            get { return this.Name; }
            // Goes through Name, so the only notification raised names Name, not SampleName.
            set { this.Name = value; }
        }

        public double Concentration
        {
            get { return this.concentration; }
            set
            {
                // Since 0.0 equals -0.0, switching between them raises nothing; NaN never equals
                // itself, so assigning NaN always notifies.
                if (this.concentration != value)
                {
                    this.concentration = value;
                    this.OnPropertyChanged("Concentration");
                }
            }
        }

        public string ConcentrationUnit
        {
            get { return this.concentrationUnit; }
            set
            {
                if (this.concentrationUnit != value)
                {
                    this.concentrationUnit = value;
                    this.OnPropertyChanged("ConcentrationUnit");
                }
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }
    }
}
