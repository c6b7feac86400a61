using UnityEngine;
using GladiatorGame.Manager;
using GladiatorGame.Others;
using GladiatorGame.UI;
using GladiatorGame.Pooling;


namespace GladiatorGame.AI
{
    /// <summary>
    /// Specify the behaviour the boss will have in combat
    /// </summary>
    public enum e_BEHAVIOURS
    {
        /// <summary>
        /// Values 0 to 2 follow declaration order. Unity serializes enum fields by value, so
        /// reordering changes saved choices.
        /// </summary>
        AGGRESSIVE, //will get close to the player to do damages
        DEFENSIVE, // will stay far from the player
        BOTH //Will switch between defensive and offensive
    }
}
