/*
 * Holds two private movement status strings and has an empty constructor.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;

public class AllPlayersMovementStatus
{
	string MovingToPositions = "MovingToPositions";
	string ReadyForNextAction = "ReadyForNextAction";

	public AllPlayersMovementStatus()
	{

	}
}
