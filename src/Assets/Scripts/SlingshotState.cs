/*
 * Enum of slingshot states: idle, user pulling, or bird flying.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public enum SlingshotState
    {
        Idle,
        UserPulling,
        BirdFlying
    }
}
