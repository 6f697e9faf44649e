namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="DeactivateLabwareManagerEvent" />.
    /// </summary>
    public class DeactivateLabwareManagerEventArguments
    {
        public bool CancelDeactivation { get; set; }
    }
}
