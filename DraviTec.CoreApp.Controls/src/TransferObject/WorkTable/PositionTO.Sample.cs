/*
 * Adds sample fields to the position object and converts the whole position into the common
 * Position model. Each sample property stores a new value and calls OnPropertyChanged with its
 * literal name only when != finds a difference. IsChecked holds no state of its own and reads and
 * writes IsSelected. ToModel copies the position, tip and sample values into a newly built
 * Position and turns the text Usage into an integer on the way.
 */
using System.Globalization;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    /// <summary>
    /// The sample data of a position, and the position the core engine is handed.
    /// </summary>
    public partial class PositionTO
    {
        #region Members
        string sampleId;
        string antiCid;
        string barcode;
        string color;
        double volume;
        string kdnr;
        /// <summary>
        /// Only stored, reported and passed on by ToModel; no setter here checks it before changing
        /// a value.
        /// </summary>
        bool isEditable;
        #endregion

        #region Properties
        /// <summary>
        /// Gets/Sets SampleId
        /// </summary>
        public string SampleId
        {
            get { return sampleId; }
            set
            {
                if (sampleId != value)
                {
                    sampleId = value;
                    OnPropertyChanged("SampleId");
                }
            }
        }

        /// <summary>
        /// Gets/Sets AntiCid
        /// </summary>
        public string AntiCid
        {
            get { return antiCid; }
            set
            {
                if (antiCid != value)
                {
                    antiCid = value;
                    OnPropertyChanged("AntiCid");
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether the position is checked (selected)
        /// </summary>
        public bool IsChecked
        {
            // Reading or setting IsChecked is reading or setting IsSelected, and there is no
            // separate field.
            get { return IsSelected; }
            set { IsSelected = value; }
        }

        /// <summary>
        /// Gets/Sets Barcode
        /// </summary>
        public string Barcode
        {
            get { return barcode; }
            set
            {
                if (barcode != value)
                {
                    barcode = value;
                    OnPropertyChanged("Barcode");
                }
            }
        }

        /// <summary>
        /// Gets/Sets Color
        /// </summary>
        public string Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Gets/Sets Volume
        /// </summary>
        public double Volume
        {
            get { return volume; }
            set
            {
                // A NaN volume compares unequal to itself, so it is reported on every assignment.
                if (volume != value)
                {
                    volume = value;
                    OnPropertyChanged("Volume");
                }
            }
        }

        /// <summary>
        /// Gets/Sets Kdnr
        /// </summary>
        public string Kdnr
        {
            get { return kdnr; }
            set
            {
                if (kdnr != value)
                {
                    kdnr = value;
                    OnPropertyChanged("Kdnr");
                }
            }
        }

        /// <summary>
        /// Gets/Sets IsEditable
        /// </summary>
        public bool IsEditable
        {
            get { return isEditable; }
            set
            {
                if (isEditable != value)
                {
                    isEditable = value;
                    OnPropertyChanged("IsEditable");
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The position of the common object model with the values of this position.
        /// </summary>
        /// <returns>The position.</returns>
        public Position ToModel()
        {
            // Usage is text, and the model receives it as an integer parsed with the invariant
            // culture.
            int usageValue;
            // When TryParse fails it sets usageValue to 0. So null, an empty string, "1.5",
            // "1,000" or a number beyond int range all give 0. "12" gives 12 and " -7 " gives -7,
            // because Integer style allows surrounding white space and a leading sign.
            int.TryParse(Usage, NumberStyles.Integer, CultureInfo.InvariantCulture, out usageValue);
            // A new Position is built on each call. PositionX and PositionY go to PosX and PosY,
            // and every other value goes to the member of the same name.
            return new Position
            {
                PositionId = PositionId,
                Label = Label,
                Row = Row,
                Column = Column,
                PosX = PositionX,
                PosY = PositionY,
                IsTipAvailable = IsTipAvailable,
                IsSelected = IsSelected,
                TipId = TipId,
                Usage = usageValue,
                SampleId = SampleId,
                AntiCid = AntiCid,
                Barcode = Barcode,
                Color = Color,
                Volume = Volume,
                Kdnr = Kdnr,
                IsEditable = IsEditable
            };
        }
        #endregion
    }
}
