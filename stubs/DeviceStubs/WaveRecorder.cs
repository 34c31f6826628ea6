// Stand-in for the phone's microphone through OpenNETCF's wave recorder (called members only):
// there is no microphone, so a recording is a valid PCM WAV of silence as long as it ran.
using System;
using System.IO;
using System.Text;

namespace OpenNETCF.Media.WaveAudio
{
    public enum SoundFormats
    {
        Mono16bit11kHz
    }

    public class Recorder
    {
        private const int iSampleRate = 11025;
        private Stream m_stream;
        private DateTime m_dtStart;
        private short m_iMaxSeconds;

        /// <summary>Starts recording into the stream, for at most the given seconds.</summary>
        public void RecordFor(Stream stream, short iSeconds, SoundFormats format)
        {
            m_stream = stream;
            m_iMaxSeconds = iSeconds;
            m_dtStart = DateTime.Now;
        }

        /// <summary>Ends the recording: writes the WAV and closes the stream.</summary>
        public void Stop()
        {
            if (m_stream == null)
                return;
            double dSeconds = Math.Min((DateTime.Now - m_dtStart).TotalSeconds, m_iMaxSeconds);
            int iDataBytes = (int)(dSeconds * iSampleRate) * 2;
            BinaryWriter writer = new BinaryWriter(m_stream, Encoding.ASCII);
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            writer.Write(36 + iDataBytes);
            writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(iSampleRate);
            writer.Write(iSampleRate * 2);
            writer.Write((short)2);
            writer.Write((short)16);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            writer.Write(iDataBytes);
            writer.Write(new byte[iDataBytes]);
            writer.Close();
            m_stream = null;
        }
    }
}
