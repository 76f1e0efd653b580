using System.Media;

namespace Utility
{
    /// <summary>
    /// Signals a test's outcome to the user with the system sounds.
    /// </summary>
    public class Sound : IMakeSound
    {
        public void Failure()
        {
            SystemSounds.Hand.Play();
        }

        public void Success()
        {
            SystemSounds.Asterisk.Play();
        }
    }
}
