using UnityEngine;

/// <description>
/// Definition of a coin obstacle.
/// </description>
public class AGCoinSpawnDefinition
{        
    public bool Curved = false;
    public bool Diagonal = false;
    public Vector3 StartLocation = Vector3.zero;    
    /// <summary>
    /// Defaults to 100, which reads as a percentage.
    /// </summary>
    public float SpawnChance = 100.0f;
}
