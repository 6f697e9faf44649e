using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    /// <summary>
    /// A well of a plate.
    /// </summary>
    public class LiquidContainerTO : ObjectModelBase
    {
    }
}
