/*
 * Holds one PipettingPattern or none. The setter reports a change through OnPropertyChanged only
 * when the new value differs under !=.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// A pipetting pattern offered for an output plate.
    /// </summary>
    public class PipettingPatternTO : ObjectModelBase
    {
        private PipettingPattern? pipettingPattern;

        public PipettingPattern? PipettingPattern
        {
            get { return this.pipettingPattern; }
            set
            {
                if (this.pipettingPattern != value)
                {
                    this.pipettingPattern = value;
                    // The name is a literal string, so renaming the property leaves it unchanged.
                    this.OnPropertyChanged("PipettingPattern");
                }
            }
        }
    }
}
