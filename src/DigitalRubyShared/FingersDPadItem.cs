using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace DigitalRubyShared
{
    /// <summary>
    /// Direction for a dpad item
    /// </summary>
    public enum FingersDPadItem
    {
        /// <summary>
        /// Values run from 0 to 4 in this order, with Center last.
        /// </summary>
        Up,
        Right,
        Down,
        Left,
        Center
    }
}
