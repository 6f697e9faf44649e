/*
 * Plays a wave file with the system sound player and blocks the calling thread until it ends; a
 * missing file returns false without playing anything.
 */
namespace DraviTec.CoreApp.Infrastructure.Services
{
    using System.IO;
    using System.Media;

    /// <summary>
    /// Plays the notification sounds with the system's sound player.
    /// </summary>
    public class SoundNotification : ISoundNotification
    {
        public bool PlaySound(string soundFilePath)
        {
            if (!File.Exists(soundFilePath))
            {
                return false;
            }

            using (SoundPlayer soundPlayer = new SoundPlayer(soundFilePath))
            {
                soundPlayer.PlaySync();
            }

            return true;
        }
    }
}
