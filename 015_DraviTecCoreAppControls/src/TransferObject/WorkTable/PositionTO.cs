using System;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    [Serializable]
    public class PositionTO : ObjectModelBase
    {
        #region Members
        string label;
        bool isTipAvailable;
        double positionX;
        double positionY;
        int tipRow;
        int tipColumn;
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
        #endregion

        #region DeepClone
        /// <summary>
        /// Deep Clones 
        /// </summary>
        /// <returns></returns>
        public PositionTO DeepClone()
        {
            return (PositionTO)Clone();
        }

        public PositionTO DeepCloneWithoutPersistenceInformation()
        {
            return (PositionTO)CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
