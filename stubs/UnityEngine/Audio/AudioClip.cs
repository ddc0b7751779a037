// Stand-in for the Unity engine: AudioClip (length and sample data; nothing is played).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private AudioDataLoadState m_LoadState = AudioDataLoadState.Loaded;

        private AudioClip() { }

        /// <summary>A silent clip of the given length (the placeholder for a missing clip, or a clip described in data).</summary>
        internal static AudioClip CreateSilent(string name, float lengthSeconds, int channels, int frequency)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.channels = Math.Max(1, channels);
            clip.frequency = Math.Max(1, frequency);
            clip.samples = (int)Math.Round(Math.Max(0f, lengthSeconds) * clip.frequency);
            return clip;
        }

        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public AudioDataLoadState loadState { get { return m_LoadState; } }

        /// <summary>
        /// Unlike Unity, which loads a clip's audio data when it is not yet loaded, this only marks
        /// the clip loaded and always returns true; no sample data is held.
        /// </summary>
        public bool LoadAudioData()
        {
            m_LoadState = AudioDataLoadState.Loaded;
            return true;
        }

        /// <summary>
        /// In Unity the created clip holds sample data that SetData can fill. Here the clip stays
        /// silent, only its sample count is kept, and stream is ignored.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = CreateSilent(name, 0f, channels, frequency);
            clip.samples = Math.Max(0, lengthSamples);
            return clip;
        }

        /// <summary>Reads a WAV header (RIFF/WAVE, fmt and data chunks) for the clip's length; other bytes give null.</summary>
        internal static AudioClip FromWav(string name, byte[] bytes)
        {
            try
            {
                if (bytes == null || bytes.Length < 12 || bytes[0] != 'R' || bytes[1] != 'I' || bytes[2] != 'F' || bytes[3] != 'F' || bytes[8] != 'W' || bytes[9] != 'A' || bytes[10] != 'V' || bytes[11] != 'E')
                {
                    return null;
                }
                int channels = 1;
                int rate = 44100;
                int bits = 16;
                int dataLength = 0;
                int pos = 12;
                while (pos + 8 <= bytes.Length)
                {
                    string id = System.Text.Encoding.ASCII.GetString(bytes, pos, 4);
                    int size = BitConverter.ToInt32(bytes, pos + 4);
                    if (id == "fmt " && pos + 24 <= bytes.Length)
                    {
                        channels = BitConverter.ToInt16(bytes, pos + 10);
                        rate = BitConverter.ToInt32(bytes, pos + 12);
                        bits = BitConverter.ToInt16(bytes, pos + 22);
                    }
                    else if (id == "data")
                    {
                        dataLength = Math.Min(size, bytes.Length - pos - 8);
                        break;
                    }
                    pos += 8 + size + (size & 1);
                }
                int frameSize = Math.Max(1, channels * Math.Max(8, bits) / 8);
                AudioClip clip = CreateSilent(name, 0f, channels, rate);
                clip.samples = dataLength / frameSize;
                return clip;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
