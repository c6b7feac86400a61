// Stand-in for UnityEngine.UI (the uGUI package): the widgets the game reads and writes, as plain
// state. Nothing is drawn and no input reaches them; button clicks are the host's to call.
namespace UnityEngine.UI
{
    /// <summary>A drawn UI element with a colour.</summary>
    public class Graphic : Behaviour
    {
        /// <summary>The tint; white by default.</summary>
        public Color color { get; set; } = Color.white;
    }

    /// <summary>A text label.</summary>
    public class Text : Graphic
    {
        /// <summary>The text shown; empty by default.</summary>
        public string text { get; set; } = "";
    }

    /// <summary>An image with a fill amount.</summary>
    public class Image : Graphic
    {
        /// <summary>How much of the image is shown, from 0 to 1; 1 by default.</summary>
        public float fillAmount { get; set; } = 1f;
    }

    /// <summary>A widget the player can use when interactable.</summary>
    public class Selectable : Behaviour
    {
        /// <summary>Whether the widget accepts input; true by default.</summary>
        public bool interactable { get; set; } = true;
    }

    /// <summary>A button (clicks are the host's to call).</summary>
    public class Button : Selectable
    {
    }

    /// <summary>A slider: a value with its maximum, kept as set (not clamped).</summary>
    public class Slider : Selectable
    {
        /// <summary>The value; 0 by default.</summary>
        public float value { get; set; }

        /// <summary>The maximum; 1 by default.</summary>
        public float maxValue { get; set; } = 1f;
    }

    /// <summary>An on/off switch.</summary>
    public class Toggle : Selectable
    {
        /// <summary>Whether it is on.</summary>
        public bool isOn { get; set; }
    }

    /// <summary>A text entry box.</summary>
    public class InputField : Selectable
    {
        /// <summary>The text entered; empty by default.</summary>
        public string text { get; set; } = "";
    }
}
