/*
 * Holds the current hit sound, idle sound and animation for an obstacle, each next to an
 * inspector-set default. The current values are hidden from the inspector and are set back to
 * their defaults by the reset methods.
 */
using UnityEngine;

public class ObstacleOverride : MonoBehaviour
{
    [HideInInspector]
    public AGObstacleDefinition.HitSound hitSoundToPlay;
    public AGObstacleDefinition.HitSound DefaultHitSoundToPlay;
    [HideInInspector]
    public AGObstacleDefinition.IdleSound idleSoundToPlay;
    public AGObstacleDefinition.IdleSound DefaultIdleSoundToPlay;
    [HideInInspector]
    public AGObstacleDefinition.AnimationType animationToPlay = AGObstacleDefinition.AnimationType.DEFAULT;
    public AGObstacleDefinition.AnimationType DefaultAnimationToPlay = AGObstacleDefinition.AnimationType.DEFAULT;

    /// <summary>
    /// Each reset method copies only its own default, so the other two current values are left
    /// unchanged.
    /// </summary>
    public void ResetAnimationToDefault()
    {
        animationToPlay = DefaultAnimationToPlay;
    }
    public void ResetHitSoundToDefault()
    {
        hitSoundToPlay = DefaultHitSoundToPlay;
    }
    public void ResetIdleSoundToDefault()
    {
        idleSoundToPlay = DefaultIdleSoundToPlay;
    }
}
