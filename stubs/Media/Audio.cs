// Stand-in for the engine's UnityEngine.AudioSource and AudioClip: no sound is made, but a source keeps its
// settings and plays for its clip's length (1 s for a blank clip) in unscaled time, as the engine's audio
// does; isPlaying follows from that.
using System;
using StandIn;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>A blank clip of one second.</summary>
        public AudioClip() { }

        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1f, m_Pitch = 1f, m_SpatialBlend;
        bool m_Loop, m_Spatialize;

        // Playback state (not copied by Instantiate): the clip position at startTime, in unscaled seconds.
        [NonSerialized] bool playing, paused;
        [NonSerialized] double startTime;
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
        public bool spatialize { get { return m_Spatialize; } set { m_Spatialize = value; } }
        public float spatialBlend { get { return m_SpatialBlend; } set { m_SpatialBlend = Mathf.Clamp01(value); } }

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

        /// <summary>True while the clip plays (until Stop, Pause or its end unless it loops).</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || paused || m_Clip == null) return false;
                return m_Loop || Position < ClipLength;
            }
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

        public void Pause()
        {
            if (!playing || paused) return;
            startPos = Position;
            paused = true;
        }

        public void Stop()
        {
            playing = paused = false;
            startPos = 0f;
        }

        void OnEnable()
        {
            if (m_Clip != null) Play();
        }

        void OnDisable() { Stop(); }
    }
}
