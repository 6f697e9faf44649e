/*
 * Carries one worktable position as a bindable object model: its label, X/Y coordinates, tip row
 * and column, id, selection, tip id and usage. Each stored value sits behind a setter that assigns
 * and calls OnPropertyChanged only when the new value differs. Four alias properties (ColumnIndex,
 * RowIndex, PositionName, IsAvailable) forward to Column, Row, Label and IsTipAvailable and keep
 * no fields of their own. An implicit conversion builds an instance from a Common Position, and
 * the clone methods cast the inherited clone results back to PositionTO.
 */
using System;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    [Serializable]
    public partial class PositionTO : ObjectModelBase
    {
        #region Members
        /// <summary>
        /// Backing fields for the properties. Because the class is Serializable, these fields make
        /// up its serialized form, and the aliases add nothing to it.
        /// </summary>
        string label;
        bool isTipAvailable;
        double positionX;
        double positionY;
        int tipRow;
        int tipColumn;
        int positionId;
        bool isSelected;
        string tipId;
        string usage;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public PositionTO()
        {
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Gets/Sets Label
        /// </summary>
        public string Label
        {
            get { return label; }
            set
            {
                // Every setter here follows the same rule: it compares with the stored value first
                // and only assigns and notifies when they differ. Setting Label to the same text
                // twice therefore raises one notification, not two. String != compares contents,
                // not references.
                if (label != value)
                {
                    label = value;
                    OnPropertyChanged("Label");
                }
            }
        }
        /// <summary>
        /// Gets/Sets IsTipAvailable
        /// </summary>
        public bool IsTipAvailable
        {
            get { return isTipAvailable; }
            set
            {
                if (isTipAvailable != value)
                {
                    isTipAvailable = value;
                    OnPropertyChanged("IsTipAvailable");
                }
            }
        }
        /// <summary>
        /// Gets/Sets PositionX
        /// </summary>
        public double PositionX
        {
            get { return positionX; }
            set
            {
                // Plain != on doubles means setting 1.5 twice raises nothing the second time. NaN
                // is never equal to itself, so assigning NaN raises PositionX every time.
                if (positionX != value)
                {
                    positionX = value;
                    OnPropertyChanged("PositionX");
                }
            }
        }
        /// <summary>
        /// Gets/Sets PositionY
        /// </summary>
        public double PositionY
        {
            get { return positionY; }
            set
            {
                if (positionY != value)
                {
                    positionY = value;
                    OnPropertyChanged("PositionY");
                }
            }
        }
        /// <summary>
        /// Gets/Sets Row
        /// </summary>
        public int Row
        {
            // Row and Column are stored in tipRow and tipColumn but notify under the names "Row"
            // and "Column", which bindings must use.
            get { return tipRow; }
            set
            {
                if (tipRow != value)
                {
                    tipRow = value;
                    OnPropertyChanged("Row");
                }
            }
        }
        /// <summary>
        ///  Gets/Sets Column
        /// </summary>
        public int Column
        {
            get { return tipColumn; }
            set
            {
                if (tipColumn != value)
                {
                    tipColumn = value;
                    OnPropertyChanged("Column");
                }
            }
        }
        /// <summary>
        /// Gets/Sets PositionId
        /// </summary>
        public int PositionId
        {
            get { return positionId; }
            set
            {
                if (positionId != value)
                {
                    positionId = value;
                    OnPropertyChanged("PositionId");
                }
            }
        }
        /// <summary>
        /// Gets/Sets ColumnIndex: the <see cref="Column"/> of the position
        /// </summary>
        public int ColumnIndex
        {
            // Setting ColumnIndex goes through Column, so the notification raised is "Column",
            // never "ColumnIndex". The same holds for RowIndex, PositionName and IsAvailable
            // below.
            get { return Column; }
            set { Column = value; }
        }
        /// <summary>
        /// Gets/Sets RowIndex: the <see cref="Row"/> of the position
        /// </summary>
        public int RowIndex
        {
            get { return Row; }
            set { Row = value; }
        }
        /// <summary>
        /// Gets/Sets PositionName: the <see cref="Label"/> of the position
        /// </summary>
        public string PositionName
        {
            get { return Label; }
            set { Label = value; }
        }
        /// <summary>
        /// Gets/Sets IsAvailable: whether a tip is available (<see cref="IsTipAvailable"/>)
        /// </summary>
        public bool IsAvailable
        {
            get { return IsTipAvailable; }
            set { IsTipAvailable = value; }
        }
        /// <summary>
        /// Gets/Sets IsSelected
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        /// <summary>
        /// Gets/Sets TipId
        /// </summary>
        public string TipId
        {
            get { return tipId; }
            set
            {
                if (tipId != value)
                {
                    tipId = value;
                    OnPropertyChanged("TipId");
                }
            }
        }
        /// <summary>
        /// Gets/Sets Usage
        /// </summary>
        public string Usage
        {
            get { return usage; }
            set
            {
                if (usage != value)
                {
                    usage = value;
                    OnPropertyChanged("Usage");
                }
            }
        }
        #endregion

        /// <summary>
        /// The transfer object of a worktable position.
        /// </summary>
        public static implicit operator PositionTO(DraviTec.Common.ObjectModel.Worktable.Position position)
        {
            // A null Position converts to null instead of throwing, so an assignment such as
            // PositionTO to = somePosition may yield null.
            if (position == null)
            {
                return null;
            }

            // The initializer assigns through the setters of a fresh instance, so each value that
            // differs from its default (PosX 12.5 against 0, for example) raises a notification
            // during construction. Usage is formatted with the invariant culture, so the text does
            // not depend on the thread culture.
            return new PositionTO
            {
                Label = position.Label,
                IsTipAvailable = position.IsTipAvailable,
                PositionX = position.PosX,
                PositionY = position.PosY,
                Row = position.Row,
                Column = position.Column,
                PositionId = position.PositionId,
                IsSelected = position.IsSelected,
                TipId = position.TipId,
                Usage = position.Usage.ToString(System.Globalization.CultureInfo.InvariantCulture)
            };
        }

        #region DeepClone
        /// <summary>
        /// Deep Clones 
        /// </summary>
        /// <returns></returns>
        public PositionTO DeepClone()
        {
            // Casts whatever the inherited Clone returns to PositionTO. The cast throws
            // InvalidCastException if that object is not a PositionTO.
            return (PositionTO)Clone();
        }

        /// <summary>
        /// Same as DeepClone, but built on the inherited CloneWithoutPersistenceInformation, with
        /// the same cast.
        /// </summary>
        public PositionTO DeepCloneWithoutPersistenceInformation()
        {
            return (PositionTO)CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
