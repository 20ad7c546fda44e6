/*
 * Enum of game states: start, bird moving to slingshot, playing, won, lost.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public enum GameState
    {
        Start,
        BirdMovingToSlingshot,
        Playing,
        Won,
        Lost
    }
}
