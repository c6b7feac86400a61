// Stand-in for the Fingers touch package (DigitalRubyShared), which no registry serves:
// FingersJoystickScript, GestureRecognizer and GestureTouch. GestureRecognizerState and the other
// types of src/DigitalRubyShared stay there. No touch screen exists: the host drives the joystick.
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
    /// An on-screen joystick that reports its amount through JoystickExecuted. The host moves it with
    /// Execute.
    /// </summary>
    public class FingersJoystickScript : MonoBehaviour
    {
        /// <summary>Called with the joystick and its amount, each axis from -1 to 1.</summary>
        public Action<FingersJoystickScript, Vector2> JoystickExecuted;

        /// <summary>
        /// Stand-in (not the package's): the player holds the stick at p_amount. A hidden or disabled
        /// joystick cannot be touched, so nothing happens then.
        /// </summary>
        public void Execute(Vector2 p_amount)
        {
            if (enabled && gameObject.activeInHierarchy && JoystickExecuted != null)
            {
                JoystickExecuted(this, p_amount);
            }
        }
    }
}
