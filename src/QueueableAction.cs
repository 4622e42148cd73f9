/*
 * Records an action's type together with the time it arrived. JUMP is the only type.
 */
using UnityEngine;

public class QueueableAction 
{
	public QueueableActionType Type;
	public float TimeOfArrival;

	public enum QueueableActionType
	{
		JUMP
	}
}
