namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The record of the check of a socket's labware, which the worktable page requires of every
    /// loaded socket before all can be confirmed.
    /// </summary>
    public class ChequeLogRecordTO : ObjectModelBase
    {
    }
}
