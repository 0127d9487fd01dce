/// <summary>
/// Settings chosen per build. High-end builds give each player his own model, materials and
/// helmet; low-end builds use one shared model per team.
/// </summary>
public class CustomBuildSettings {

	public static bool isForHighEndDevices = true;
}
