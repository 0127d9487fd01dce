/*
 * Lists fixed string names for the roles a player can hold; all except unAssigned carry a trailing
 * digit.
 */
using UnityEngine;
using VoxelBusters.RuntimeSerialization;


[RuntimeSerializable]
[System.Serializable]
public class PlayerRole {
	public const string Batsman="Batsman0";
	public const string Runner="Runner1";
	public const string Bowler="Bowler2";
	public const string fielder="fielder3";
	public const string wicketkeeper="wicketkeeper4";
    public const string unAssigned = "unAssigned";
}
