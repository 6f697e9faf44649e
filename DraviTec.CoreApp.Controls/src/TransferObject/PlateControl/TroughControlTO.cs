/*
 * Describes one trough for display: its name, tooltip text, size, position, background color and
 * legend type, plus read-only, selection, tooltip and extended flags. The class has no base type
 * and raises no change notifications. Each setter compares the new value with the stored one and
 * assigns only if they differ, which leaves the field holding the same value either way. A control
 * reading these values therefore sees updates only when it reads the properties again after they
 * are set.
 */
using System.Windows.Media;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    public class TroughControlTO
    {
        /// <summary>
        /// toolTip backs TroughToolTip; the other fields match their property names.
        /// </summary>
        private string toolTip, troughName;
        /// <summary>
        /// Height and width are plain doubles with no range check, so zero or negative sizes are
        /// stored as given.
        /// </summary>
        private double troughHeight, troughWidth;
        private bool isReadOnly, isSelectionActive, isShowToolTip;
        private Position troughPosition;
        private OrderType legend;
        private Color troughBackgroundColor;
        private bool isExtended;
        public TroughControlTO()
        {
        }
        public string TroughName
        {
            get { return troughName; }
            set
            {
                if (this.troughName != value)
                {
                    this.troughName = value;
                }
            }
        }

        public string TroughToolTip
        {
            get { return toolTip; }
            set
            {
                if (this.toolTip != value)
                {
                    this.toolTip = value;
                }
            }
        }

        public double TroughHeight
        {
            get { return troughHeight; }
            set
            {
                // With NaN the inequality holds every time, so NaN is reassigned on each set and
                // the stored value does not change.
                if (this.troughHeight != value)
                {
                    this.troughHeight = value;
                }
            }
        }

        public double TroughWidth
        {
            get { return troughWidth; }
            set
            {
                if (this.troughWidth != value)
                {
                    this.troughWidth = value;
                }
            }
        }

        /// <summary>
        /// IsReadOnly and IsSelectionActive are independent fields; no setter here changes one when
        /// the other is set.
        /// </summary>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                if (this.isReadOnly != value)
                {
                    this.isReadOnly = value;
                }
            }

        }

        public bool IsSelectionActive
        {
            get { return isSelectionActive; }
            set
            {
                if (this.isSelectionActive != value)
                {
                    this.isSelectionActive = value;
                }
            }
        }

        /// <summary>
        /// IsShowToolTip is stored separately from TroughToolTip, so setting tooltip text does not
        /// switch this flag on.
        /// </summary>
        public bool IsShowToolTip
        {
            get { return isShowToolTip; }
            set
            {
                if (this.isShowToolTip != value)
                {
                    this.isShowToolTip = value;
                }
            }
        }

        public Position TroughPosition
        {
            get { return troughPosition; }
            set
            {
                if (this.troughPosition != value)
                {
                    this.troughPosition = value;
                }
            }
        }

        public Color TroughBackgroundColor
        {
            get { return troughBackgroundColor; }
            set
            {
                if (this.troughBackgroundColor != value)
                {
                    this.troughBackgroundColor = value;
                }
            }
        }

        public OrderType Legend
        {
            get { return legend; }
            set
            {
                if (this.legend != value)
                {
                    this.legend = value;
                }
            }
        }

        public bool IsExtended
        {
            get { return isExtended; }
            set
            {
                if (this.isExtended != value)
                {
                    this.isExtended = value;
                }
            }
        }
    }
}
