using System;
using UnityEngine;

/// <summary>
/// A Frame that is recorded and stored as a Value Object. 
/// It stores the position, rotation and the time when the Frame is recorded to create a new frame.
/// The Structure is serialisable to denote that it is to be saved persistently in a serialised manner (So it is easier to load and edit what is being stored).
/// </summary>
[System.Serializable]
public class Frame
{
	//serialisable fields.
	public Vector3 position;
	/// <summary>
	/// Fields must stay public, non-static and non-readonly, or Unity's serializer skips them.
	/// </summary>
	public Quaternion rotation;
	public float playbackTime;

	/// <summary>
	/// Frame constructor that will be used to create the frame that holds the values in the created structure.
	/// </summary>
	/// <param name="position">Position relationship with Vector Three System.</param>
	/// <param name="rotation">Rotation relationship with Quaternion relations</param>
	/// <param name="playbackTime">PlaybackTime using float.</param>
	public Frame(Vector3 position, Quaternion rotation, float playbackTime)
    {
        // Vector3 and Quaternion are structs, so these assignments copy the values, and later
        // movement of the source object never changes a recorded frame.
        this.position = position; //Stores the position variables to be accessed later.
        this.rotation = rotation; //As above, but with rotations.
        this.playbackTime = playbackTime; //As above, but with the playbackTIme.
    }
}
