/*
 * Holds the TargetType of one target. The setter stores and reports a new value only when it
 * differs, and a new object starts at IC, the enum's first member, whose value is zero.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// A target of a composite target.
    /// </summary>
    public class TargetTO : ObjectModelBase
    {
        private TargetType targetType;

        public TargetType TargetType
        {
            get { return this.targetType; }
            set
            {
                if (this.targetType != value)
                {
                    this.targetType = value;
                    this.OnPropertyChanged("TargetType");
                }
            }
        }
    }
}
