// Stand-in for UnityEngine's Animator (with AnimatorStateInfo) and audio: AudioListener,
// AudioSource and AudioClip. No animation clip or sound exists (missing art): the Animator keeps
// its parameters and reports states one second long; audio sources keep their settings and
// whether they play.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>What a layer is playing.</summary>
    public struct AnimatorStateInfo
    {
        /// <summary>A state of the given length in seconds.</summary>
        internal AnimatorStateInfo(float p_length) => length = p_length;

        /// <summary>The state's length in seconds.</summary>
        public float length { get; }
    }

    /// <summary>
    /// An animator whose parameters are kept and readable. No clip exists, so no state machine runs: a
    /// trigger, once set, stays set.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        private readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        private readonly HashSet<string> m_triggers = new HashSet<string>();

        /// <summary>Playback speed; 1 by default.</summary>
        public float speed { get; set; } = 1f;

        /// <summary>Sets a float parameter.</summary>
        public void SetFloat(string p_name, float p_value) => m_floats[p_name] = p_value;

        /// <summary>A float parameter; 0 if never set.</summary>
        public float GetFloat(string p_name)
        {
            float t_value;
            m_floats.TryGetValue(p_name, out t_value);
            return t_value;
        }

        /// <summary>Sets a bool parameter.</summary>
        public void SetBool(string p_name, bool p_value) => m_bools[p_name] = p_value;

        /// <summary>A bool parameter; false if never set.</summary>
        public bool GetBool(string p_name)
        {
            bool t_value;
            m_bools.TryGetValue(p_name, out t_value);
            return t_value;
        }

        /// <summary>Sets a trigger; it stays set (no state machine consumes it).</summary>
        public void SetTrigger(string p_name) => m_triggers.Add(p_name);

        /// <summary>Stand-in reader (not Unity's): true when the trigger is set.</summary>
        public bool GetTrigger(string p_name) => m_triggers.Contains(p_name);

        /// <summary>
        /// The state a layer plays. No clip exists, so every state has the length Unity gives a state
        /// without a motion: 1 second.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int p_layerIndex) => new AnimatorStateInfo(1f);
    }

    /// <summary>The listener: the master volume.</summary>
    public static class AudioListener
    {
        /// <summary>Master volume from 0 to 1; 1 by default.</summary>
        public static float volume { get; set; } = 1f;
    }

    /// <summary>A sound asset (blank: no sound exists).</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A sound player: its clip and settings, and whether it plays. Clips have no length, so a source
    /// plays until stopped.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>The clip played.</summary>
        public AudioClip clip { get; set; }

        /// <summary>Volume from 0 to 1; 1 by default.</summary>
        public float volume { get; set; } = 1f;

        /// <summary>Pitch; 1 by default.</summary>
        public float pitch { get; set; } = 1f;

        /// <summary>Whether the clip repeats.</summary>
        public bool loop { get; set; }

        /// <summary>True from Play until Stop.</summary>
        public bool isPlaying { get; private set; }

        /// <summary>Plays the clip (from its start).</summary>
        public void Play() => isPlaying = true;

        /// <summary>Stops playing.</summary>
        public void Stop() => isPlaying = false;
    }
}
