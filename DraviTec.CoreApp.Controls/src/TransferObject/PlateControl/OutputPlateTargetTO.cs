using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// A target placed on an output plate.
    /// </summary>
    public class OutputPlateTargetTO : ObjectModelBase
    {
    }
}
