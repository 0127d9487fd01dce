using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootLoadsTheBundledTeamsAndPlayers()
	{
		World.Boot();

		Assert.Equal(9, AllTeamData.atd.allTeams.Length);
		foreach (Team team in AllTeamData.atd.allTeams)
		{
			Assert.Equal(11, team.rosterPlayerInfos.Length);
			Assert.All(team.rosterPlayerInfos, p => Assert.NotNull(p));
			Assert.NotNull(team.archRival);
		}
		Assert.Equal(99, AllPlayerData.apd.getPlayers().Length);
		Assert.Equal(1, PlayerPrefs.GetInt("JsonVersion"));
		Assert.True(Program.RunUntil(() => Scenes.made.Contains("MainMenu"), 30f));
	}

	[Fact]
	public void BootReadsTheCachedFilesFirst()
	{
		World.Reset();
		string teams = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "File.txt"));
		File.WriteAllText(Application.persistentDataPath + "/File.txt", teams.Replace("\"Australia\"", "\"Cached Australia\""));
		File.Copy(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Players.txt"), Application.persistentDataPath + "/Players.txt");

		Scenes.Start();
		Assert.True(Program.RunUntil(() => ServerDataConfigTeams.serverDataLoadingComplete, 60f));

		Assert.Equal("Cached Australia", AllTeamData.atd.getTeamFromShortName("AUS").fullName);
	}
}
