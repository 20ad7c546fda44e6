/*
 * Enum with two states: a bird before it is thrown, or thrown.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public enum BirdState
    {
        BeforeThrown,
        Thrown
    }
}
