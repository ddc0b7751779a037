// Stand-in for the Unity engine: AudioSettings (the DSP clock follows the frame driver's real time).
namespace UnityEngine
{
    public struct AudioConfiguration
    {
        public AudioSpeakerMode speakerMode;
        public int dspBufferSize;
        public int sampleRate;
        public int numRealVoices;
        public int numVirtualVoices;
    }

    public sealed class AudioSettings
    {
        private static AudioConfiguration s_Config = new AudioConfiguration { speakerMode = AudioSpeakerMode.Stereo, dspBufferSize = 1024, sampleRate = 44100, numRealVoices = 32, numVirtualVoices = 512 };

        public delegate void AudioConfigurationChangeHandler(bool deviceWasChanged);

        public static event AudioConfigurationChangeHandler OnAudioConfigurationChanged;

        public static double dspTime { get { return Time.realtimeSinceStartup; } }
        public static int outputSampleRate { get { return s_Config.sampleRate; } set { s_Config.sampleRate = value; } }
        public static AudioSpeakerMode speakerMode { get { return s_Config.speakerMode; } set { s_Config.speakerMode = value; } }
        public static AudioSpeakerMode driverCapabilities { get { return AudioSpeakerMode.Stereo; } }

        public static void GetDSPBufferSize(out int bufferLength, out int numBuffers)
        {
            bufferLength = s_Config.dspBufferSize;
            numBuffers = 4;
        }

        public static AudioConfiguration GetConfiguration() { return s_Config; }

        public static bool Reset(AudioConfiguration config)
        {
            s_Config = config;
            if (OnAudioConfigurationChanged != null)
            {
                OnAudioConfigurationChanged(false);
            }
            return true;
        }
    }
}
