namespace DraviTec.CoreApp.Infrastructure.Utility
{
    /// <summary>
    /// Marks that the application is being closed because of an unexpected error, not by the user.
    /// </summary>
    public static class UnexpectedExceptionHelper
    {
        public static bool IsUnexpectedExceptionThrown { get; set; }
    }
}
