using UnityEngine;
using DigitalRubyShared;
using GladiatorGame.Equipment;
using GladiatorGame.Manager;
using GladiatorGame.Pooling;
using GladiatorGame.UI;

namespace GladiatorGame.Others
{
    /// <summary>
    /// Painter brush mode
    /// </summary>
    public enum Painter_BrushMode
    {
        /// <summary>
        /// Paint mode, allows dragging to paint
        /// </summary>
        PAINT,
        /// <summary>
        /// Decal mode, tapping will paint a single texture in the brush (such as a tire track or blood splatter decal)
        /// </summary>
        DECAL
    }
}
