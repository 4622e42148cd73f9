/*
 * Plain data for one obstacle, with no methods: arrays of position and rotation nodes with a wrap
 * mode, speeds, activation distances and coin locations, plus nested enums choosing its animation,
 * hit sound and idle sound.
 */
using System;
using UnityEngine;

/// <description>
/// Definition of an obstacle's behavior.
/// </description>
public class AGObstacleDefinition
{
    public AGObstacleType Type;
    public Vector3[] PositionNodes;
    public Vector3[] RotationNodes;
    public WrapMode NodeWrapMode;
    public float MovementSpeed;
    public float RotationSpeed;
    public float MovementActivationDistance;
    public float RotationActivationDistance;
    public Vector3[] CoinLocations;
    /// <summary>
    /// This initializer matters because AnimationType's zero value is HIT_LARGE, not DEFAULT.
    /// </summary>
    public AnimationType animationToPlay = AnimationType.DEFAULT;
    public HitSound hitSoundToPlay = HitSound.DEFAULT;
    public IdleSound idleSoundToPlay = IdleSound.DEFAULT;

    public enum AnimationType
    {
        HIT_LARGE,
        HIT_MOVING,
        HIT_DUCK,
        HIT_JUMP,
        DEFAULT,
        HIT_BANANA,
        SWIM,    
    }

    public enum HitSound
    {
        DEFAULT,
        POND,
        BIRDS,
        WATER,
        STANDARD,
        METAL,
        WOOD,
    }

    public enum IdleSound
    {
        DEFAULT,
        BUS_STATIONARY,
        BUS_MOVING,
    }
}
