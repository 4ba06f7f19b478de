/*
 * Checks the first start's coins, language and the data files copied into the persistent data
 * folder, and that a restart in the same folder keeps the coins and the last played level.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartGivesTheFirstCoinsOnceAndASecondStartKeepsCoinsAndProgress()
	{
		Start();
		Assert.Contains("== StartScreen ==", Screen);
		Assert.Equal(MyGameConstants.COIN_FIRST_TIME, MyPlayerPrefsManager.loadCoin());
		Assert.Equal("Spanish", Localization.language);
		foreach (string file in new[] { "libquest.dll", "libgamestate.dll", "libhint_v1.dll", "libclues.dll" })
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, file)), file);

		MyPlayerPrefsManager.saveCoin(400);
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 3);
		Restart();

		Assert.Equal(400, MyPlayerPrefsManager.loadCoin());
		Assert.Equal(3, MyDatabaseManager.LoadLastPlayLevelFromDB(1, 1));
		// Stage 2 was never played, so its last played level reads as 1.
		Assert.Equal(1, MyDatabaseManager.LoadLastPlayLevelFromDB(1, 2));
	}
}
