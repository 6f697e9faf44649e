namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The argument of the <see cref="CannotCloseApplicationInTestExecutionEvent" />.
    /// </summary>
    public class CannotCloseApplicationInTestExecutionEventArgs
    {
        public bool CannotClose { get; set; }
    }
}
