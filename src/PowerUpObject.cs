/*
 * Pairs a pooled mesh with its power-up type. Release returns the mesh to the pool at most once.
 */
using UnityEngine;


public class PowerUpObject
{
	public PooledObject mesh;
	public PowerUpType type;

	public PowerUpObject( PooledObject _mesh, PowerUpType _type )
	{
		mesh = _mesh;
		type = _type;
	}

	public void Release()
	{
		if( mesh != null )
		{
			PoolingManager.Recycle( mesh );
			mesh = null;
		}

	}
}
