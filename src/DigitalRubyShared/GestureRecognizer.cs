using UnityEngine;
using System.Collections.Generic;

namespace DigitalRubyShared
{
    /// <summary>
    /// The state of the gesture recognizer
    /// </summary>
    public enum GestureRecognizerState
    {
        /// <summary>
        /// Still working on fully evaluating the gesture
        /// </summary>
        Possible,

        /// <summary>
        /// Gesture has just recognized
        /// </summary>
        Began,

        /// <summary>
        /// Gesture has started recognizing
        /// </summary>
        Executing,

        /// <summary>
        /// Gesture recognition completed and was successful
        /// </summary>
        Ended,

        /// <summary>
        /// Gesture recognition completed but needs to wait until the tap delay interval is hit. If another gesture
        /// happens before this delay interval, the state is changed to GestureRecognizerState.Failed,
        /// otherwise it is changed to GestureRecognizerState.Ended.
        /// </summary>
        EndPending,

        /// <summary>
        /// Gesture recognition failed, gesture is reset to ready state
        /// </summary>
        Failed
    }

    /// <summary>
    /// Base delegate for a gesture recognized event, you should declare your own typed delegate with gesture as type GestureRecognizer
    /// </summary>
    /// <param name="gesture">Gesture</param>
    /// <param name="touches">The touches associated with this update</param>
    public delegate void GestureRecognizerUpdated(GestureRecognizer gesture, ICollection<GestureTouch> touches);
}
