namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Plays the sound that tells the user of a run event.
    /// </summary>
    public interface ISoundNotification
    {
        /// <summary>
        /// Plays the wave file to its end.
        /// </summary>
        /// <param name="soundFilePath">The path of the wave file.</param>
        /// <returns><c>true</c> if the file was played; <c>false</c> if it does not exist.</returns>
        bool PlaySound(string soundFilePath);
    }
}
