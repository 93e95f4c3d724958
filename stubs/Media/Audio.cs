// Stand-in for the engine's UnityEngine.AudioSource and AudioClip: no sound is made, but a source keeps its
// settings and plays for its clip's length (1 s for a blank clip) in unscaled time, as the engine's audio
// does; isPlaying and time follow from that.
using System;
using StandIn;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        int m_Samples = 44100, m_Frequency = 44100, m_Channels = 1;

        /// <summary>A blank clip of one second.</summary>
        public AudioClip() { }

        public float length { get { return m_Frequency <= 0 ? 0f : (float)m_Samples / m_Frequency; } }
        public int samples { get { return m_Samples; } }
        public int frequency { get { return m_Frequency; } }
        public int channels { get { return m_Channels; } }
        public bool LoadAudioData() { return true; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_Samples = Math.Max(0, lengthSamples), m_Channels = channels, m_Frequency = frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1f, m_Pitch = 1f, m_SpatialBlend;
        bool m_Loop, m_Mute, m_Spatialize, m_PlayOnAwake = true, m_IgnoreListenerPause;
        int m_Priority = 128;

        // Playback state (not copied by Instantiate): the clip position at startTime, in unscaled seconds.
        [NonSerialized] bool playing, paused;
        [NonSerialized] double startTime, oneShotEnd;
        [NonSerialized] float startPos;

        static double Now { get { return Time.unscaledTime; } }

        public AudioClip clip
        {
            get { return m_Clip; }
            set { if (!ReferenceEquals(m_Clip, value)) { Stop(); m_Clip = value; } }
        }

        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { float p = Mathf.Clamp(value, -3f, 3f); Reanchor(); m_Pitch = p; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public bool spatialize { get { return m_Spatialize; } set { m_Spatialize = value; } }
        public float spatialBlend { get { return m_SpatialBlend; } set { m_SpatialBlend = Mathf.Clamp01(value); } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public bool ignoreListenerPause { get { return m_IgnoreListenerPause; } set { m_IgnoreListenerPause = value; } }
        public int priority { get { return m_Priority; } set { m_Priority = Mathf.Clamp(value, 0, 256); } }

        float ClipLength { get { return m_Clip != null ? m_Clip.length : 0f; } }

        /// <summary>Seconds into the clip now (not wrapped).</summary>
        float Position
        {
            get
            {
                if (!playing) return 0f;
                if (paused) return startPos;
                return startPos + (float)(Now - startTime) * Mathf.Abs(m_Pitch);
            }
        }

        /// <summary>Keeps the position when the rate changes.</summary>
        void Reanchor()
        {
            if (!playing || paused) return;
            startPos = Position;
            startTime = Now;
        }

        /// <summary>True while the clip plays (until Stop, Pause or its end unless it loops) or a one-shot sounds.</summary>
        public bool isPlaying
        {
            get
            {
                if (Now < oneShotEnd) return true;
                if (!playing || paused || m_Clip == null) return false;
                return m_Loop || Position < ClipLength;
            }
        }

        /// <summary>The playback position in seconds.</summary>
        public float time
        {
            get
            {
                float len = ClipLength, pos = Position;
                if (len <= 0f) return 0f;
                return m_Loop ? pos % len : Mathf.Min(pos, len);
            }
            set
            {
                startPos = Mathf.Max(0f, value);
                startTime = Now;
            }
        }

        public int timeSamples
        {
            get { return m_Clip == null ? 0 : (int)(time * m_Clip.frequency); }
            set { time = m_Clip == null || m_Clip.frequency <= 0 ? 0f : (float)value / m_Clip.frequency; }
        }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Engine.Log("Warning: Can not play a disabled audio source (" + name + ")");
                return;
            }
            if (m_Clip == null) return;
            playing = true;
            paused = false;
            startPos = 0f;
            startTime = Now;
        }

        public void PlayDelayed(float delay)
        {
            Play();
            if (playing) startTime = Now + Mathf.Max(0f, delay) / Mathf.Max(Mathf.Abs(m_Pitch), 1e-6f);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled) return;
            float rate = Mathf.Abs(m_Pitch);
            if (rate <= 0f) return;
            oneShotEnd = Math.Max(oneShotEnd, Now + clip.length / rate);
        }

        public void Pause()
        {
            if (!playing || paused) return;
            startPos = Position;
            paused = true;
        }

        public void UnPause()
        {
            if (!playing || !paused) return;
            paused = false;
            startTime = Now;
        }

        public void Stop()
        {
            playing = paused = false;
            startPos = 0f;
            oneShotEnd = 0;
        }

        void OnEnable()
        {
            if (m_PlayOnAwake && m_Clip != null) Play();
        }

        void OnDisable() { Stop(); }
    }

    /// <summary>The scene's ears: the global volume and pause switch.</summary>
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
