/*
 * Pairs an order type with a worktable position as a serializable model object. Setting either
 * value to something different raises a property change notification through the base class.
 */
using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Controls.ObjectModel.PlateControl
{
    [Serializable]
    public class OrderTypeWithPosition : ObjectModelBase
    {
        private OrderType       orderType;
        public  OrderType       OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                // When the new value equals the current one, nothing is stored and no notification
                // is raised, so listeners only hear about real changes.
                if ( orderType != value )
                {
                    orderType = value;
                    this.OnPropertyChanged( "OrderType" );
                }
            }
        }

        private Position        position;
        public  Position        Position
        {
            get
            {
                return position;
            }
            set
            {
                if ( position != value )
                {
                    position = value;
                    this.OnPropertyChanged( "Position" );
                }
            }
        }
    }
}
