/*
 * A plain data class holding one public integer, DriveShot.
 */
using System.Xml.Serialization;
using JsonFx.Json;


public class Shot {
	public int DriveShot;

}
