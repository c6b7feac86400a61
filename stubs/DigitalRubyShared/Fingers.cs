// Stand-in for the Fingers touch package (DigitalRubyShared), which no registry serves:
// FingersJoystickScript, GestureRecognizer and GestureTouch. GestureRecognizerState and the other
// types of src/DigitalRubyShared stay there. No touch screen exists, so nothing moves the joystick.
using System;
using UnityEngine;

namespace DigitalRubyShared
{
    /// <summary>The base of gestures (only its name is used, by GestureRecognizerUpdated).</summary>
    public class GestureRecognizer
    {
    }

    /// <summary>One touch (only its name is used, by GestureRecognizerUpdated).</summary>
    public struct GestureTouch
    {
    }

    /// <summary>
    /// An on-screen joystick that reports its amount through JoystickExecuted.
    /// </summary>
    public class FingersJoystickScript : MonoBehaviour
    {
        /// <summary>Called with the joystick and its amount, each axis from -1 to 1.</summary>
        public Action<FingersJoystickScript, Vector2> JoystickExecuted;
    }
}
