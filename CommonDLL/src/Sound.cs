using System;
using System.Runtime.InteropServices;

namespace CommonDLL
{
    /// <summary>
    /// Plays WAV files through the phone's PlaySound.
    /// </summary>
    public class Sound
    {
        private const int SND_ASYNC = 0x0001;
        private const int SND_FILENAME = 0x00020000;

        [DllImport("coredll.dll")]
        private static extern bool PlaySound(string strSound, IntPtr hMod, int iFlags);

        /// <summary>
        /// Starts the file without waiting for it to end; null stops what is playing.
        /// </summary>
        public void Play(string strFilePath)
        {
            try
            {
                PlaySound(strFilePath, IntPtr.Zero, (strFilePath == null) ? 0 : (SND_ASYNC | SND_FILENAME));
            }
            catch (Exception ex)
            {
                debugAlarm.write("Sound_Play() : " + ex.Message);
            }
        }
    }
}
