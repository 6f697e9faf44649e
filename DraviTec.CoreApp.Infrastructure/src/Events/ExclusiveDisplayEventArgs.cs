namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The argument of the <see cref="ExclusiveDisplayEvent" />.
    /// </summary>
    public class ExclusiveDisplayEventArgs
    {
        public ExclusiveDisplayEventArgs(bool enableAccess)
        {
            this.EnableAccess = enableAccess;
        }

        public bool EnableAccess { get; private set; }

        public bool DisableAccess { get; set; }
    }
}
