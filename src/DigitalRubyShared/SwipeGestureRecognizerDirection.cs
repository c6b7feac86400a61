using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>
    /// Direction for a swipe gesture
    /// </summary>
    public enum SwipeGestureRecognizerDirection
    {
        /// <summary>
        /// Left
        /// </summary>
        Left,

        /// <summary>
        /// Right
        /// </summary>
        Right,

        /// <summary>
        /// Down
        /// </summary>
        Down,

        /// <summary>
        /// Up
        /// </summary>
        Up,

        /// <summary>
        /// Any, need to ensure the swipe is fast enough with the threshold properties
        /// </summary>
        Any
    }
}
