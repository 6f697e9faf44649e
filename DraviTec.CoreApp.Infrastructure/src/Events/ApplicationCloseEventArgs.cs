using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="ApplicationCloseEvent" />.
    /// </summary>
    public class ApplicationCloseEventArgs
    {
        public StatusMessage Message { get; set; }
    }
}
