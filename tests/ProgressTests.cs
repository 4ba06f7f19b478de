/*
 * Follows progress past a level: the reward paid once per level, the end-stage bonus and the stage
 * chooser, the end of the game, and resuming a stage at its last played level, with SaveSolved and
 * SaveLastPlayLevelToDB setting up the saved progress before the taps.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void ARightAnswerGivesTheRewardOnceAndLoadsTheNextLevelInPlace()
	{
		OpenLevel(1, 1);
		TapAnswer();
		Assert.Contains("Ganas 45 monedas.", Screen);
		Tap("OkButton");
		// The next level opens in the same play screen, and the header shows 1000 + 45 coins.
		Assert.Contains("Nivel: 1-2  1045", Screen);
		Assert.Equal(1, MyDatabaseManager.GetNumberOfSolvedLevelFromDB(1, 1));

		// Pointing the last played level back at 1-1 replays a solved level, which pays nothing.
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 1);
		Restart();
		Tap("PlayButton", "5001");
		TapAnswer();
		Assert.Contains("Ganas 0 monedas.", Screen);
		Assert.Equal(1045, Coins);
	}

	[Fact]
	public void TheLastLevelOfAStageOpensTheEndStageDialogThenTheStageChooser()
	{
		Start();
		SaveSolved(1, 1);
		SaveSolved(1, 2);
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 3);
		Tap("PlayButton", "5001");
		TapAnswer();
		Tap("OkButton");
		Assert.Contains("¡Etapa completada! Ganas 100 monedas.", Screen);
		// Start coins, plus the level reward, plus the 100-coin stage bonus.
		Assert.Equal(1000 + 45 + 100, Coins);

		Tap("OkButton");
		Assert.Contains("Etapa 1[5001]  3/3", Screen);
		Tap("5002");
		Assert.Contains("Nivel: 2-1", Screen);
	}

	[Fact]
	public void TheEndOfTheLastStageOpensTheEndGameDialogThenTheStartScreen()
	{
		Start();
		// Level 0 marks the whole of stage 1 as solved.
		SaveSolved(1, 0);
		SaveSolved(2, 1);
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 2, 2);
		Tap("PlayButton", "5002");
		TapAnswer();
		// The end-level and end-stage dialogs are closed first.
		Tap("OkButton", "OkButton");
		Assert.Contains("¡Enhorabuena! Has terminado el juego.", Screen);
		Tap("OkButton");
		Assert.Contains("== StartScreen ==", Screen);
		Assert.True(Question.VerifyIfSolvedGameFromDB());
	}

	[Fact]
	public void AStageLeftMidwayResumesAtItsLastPlayedLevel()
	{
		OpenLevel(1, 1);
		TapAnswer();
		Tap("OkButton");
		Host.Back();
		Host.Run(2f);
		// One of the stage's three levels is solved.
		Assert.Contains("Etapa 1[5001]  1/3", Screen);
		Tap("5001");
		Assert.Contains("Nivel: 1-2", Screen);
	}
}
