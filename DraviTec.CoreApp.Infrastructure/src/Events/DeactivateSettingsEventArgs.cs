namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="DeactivateSettingsEvent" />.
    /// </summary>
    public class DeactivateSettingsEventArgs
    {
        public bool CancelDeactivation { get; set; }
    }
}
