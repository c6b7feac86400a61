using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace DigitalRubyShared
{
    /// <summary>
    /// Represents an image gesture recognizer enter
    /// </summary>
    [Serializable]
    public struct ImageGestureRecognizerComponentScriptImageEntry
    {
        /// <summary>
        /// Key
        /// </summary>
        [Tooltip("Key")]
        public string Key;

        /// <summary>
        /// Images, one line per row of the image, comma separated, for example:<br/>
        /// 0x80F08090,0x80707090,0xF0ffffff,0x80707090,0x80f08090
        /// </summary>
        [Tooltip("Comma separated list of hex format ulong for each row, separated by newlines.")]
        [TextArea(1, 8)]
        public string Images;

        /// <summary>
        /// Score padding, makes it easier to match
        /// </summary>
        [Range(0.0f, 0.5f)]
        [Tooltip("Score padding, makes it easier to match")]
        public float ScorePadding;
    }
}
