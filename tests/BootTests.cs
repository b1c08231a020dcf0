using System.IO;
using Xunit;

// Job 1 (the start, both paths) and job 17 (save and restore), from the start command.
public class BootTests
{
	const string PickGirl = "frames 120\nshow\nsend pic1 OnClick\nsend btnSaveAndExit OnClick\nframes 120\nshow\n";

	[Fact]
	public void NewPlayerPicksACharacterAndPlaysTheTutorial()
	{
		string data = Runner.NewDataFolder();
		dynamic save = null;
		string output = Runner.Run(PickGirl, data, after: r => save = r.Get("ApplicationManager", "saveGameData"));

		foreach (string label in new[] { "title1", "title2", "labelWaiting", "labelTips", "title", "msg1", "btnLabel" })
			Assert.Matches("\n" + label + ": [^_]+\n", output);
		Assert.Contains("\nscene: game_spesial_attack\n", output);
		Assert.Equal("none", (string)save.socialId);
		Assert.Equal(1, (int)save.playerData.Gender);
		Assert.True(File.Exists(Path.Combine(data, "savegame.json")));
	}
}
