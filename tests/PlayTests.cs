/*
 * Checks the play screen of a level: clues and their effect on the reward, the layout of answer
 * slots and tiles, how taps move tiles between their back slots and the answer, how a full answer
 * is judged, and that the remove methods of MyQuestionManager clear the saved state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void ALevelLoadsItsCluesAndKeepsTheOpenedOnesAcrossARestart()
	{
		OpenLevel(1, 1);
		string screen = Screen;
		Assert.Contains("Nivel: 1-1", screen);
		Assert.Contains("Es una estrella", screen);
		// Split gives one piece more than the prompt has occurrences, so four hidden clues give
		// five pieces, hence the -1.
		Assert.Equal(4, screen.Split("Toca para ver la pista[Clue").Length - 1);
		Assert.Contains("\n_  _  _\n", screen);
		MyPlayScreenManager play = Play;
		for (int i = 0; i < Question.optionsLength; i++) AssertOn(play.OptionButtons[i].name, play.OptionBacks[i].name);
		// The tiles lie on two rows, so their y positions take two distinct values.
		Assert.Equal(2, play.OptionButtons.Take(Question.optionsLength).Select(o => o.transform.position.y).Distinct().Count());
		Assert.Equal(45, MyPlayerPrefsManager.loadCoinToWin());

		Tap("Clue3");
		Assert.Contains("Nos da luz y calor", Screen);
		// Opening a clue lowers the level's reward from 45 to 40.
		Assert.Equal(40, MyPlayerPrefsManager.loadCoinToWin());

		Restart();
		Tap("PlayButton", "5001");
		Assert.Contains("Nos da luz y calor", Screen);
		// The opened clue is shown as text and no longer as button Clue3.
		Assert.DoesNotContain("[Clue3]", Screen);
		Assert.Equal(40, MyPlayerPrefsManager.loadCoinToWin());
	}

	[Fact]
	public void ALongAnswerWrapsOntoTheNextLineAndItsSpaceSlotIsHidden()
	{
		OpenLevel(1, 3);
		Transform line1 = GameObject.Find("TableAnswer1").transform, line2 = GameObject.Find("TableAnswer2").transform;
		Assert.Equal(new[] { "1000", "1001", "1002", "1003", "1004" }, line1.Cast<Transform>().Select(t => t.name));
		Assert.False(line2.Find("1005").gameObject.activeSelf);
		Assert.Equal(7, line2.childCount);
		Assert.Contains("\n_  _  _  _  _\n_  _  _  _  _  _\n", Screen);
	}

	[Fact]
	public void ATileGoesIntoTheFirstEmptySlotAndBackToItsOwnSlot()
	{
		OpenLevel(1, 1);
		Tap("2007", "2000");
		AssertOn("2007", "1000");
		AssertOn("2000", "1001");

		Tap("2007");
		AssertOn("2007", "3007");
		// Taking a tile back leaves its slot empty (-1) and does not shift the others.
		Assert.Equal(new[] { -1, 2000, -1 }, Question.optionsInAnswer_IDs);

		Tap("2001");
		// The next tile fills the gap first.
		AssertOn("2001", "1000");
		Tap("2002");
		// Clearing the output leaves only what tapping 2003 prints, with no slot free.
		output.GetStringBuilder().Clear();
		Tap("2003");
		AssertOn("2003", "3003");
		Assert.Contains("(sound) Sounds/wrong_answer", output.ToString());
	}

	[Fact]
	public void AWrongFullAnswerBlinksAndARightOneOpensTheEndLevelDialog()
	{
		OpenLevel(1, 1);
		TapAnswer("SLO");
		Assert.Contains("(sound) Sounds/wrong_answer", output.ToString());
		Assert.NotNull(GameObject.Find("2010").GetComponent<TweenAlpha>());
		Assert.False(IsOpen("EndLevelDialogBox"));

		// Taking back the last two tiles leaves S in the first slot, so OL completes the right
		// answer.
		Tap("2010", "2009");
		TapAnswer("OL");
		Assert.True(IsOpen("EndLevelDialogBox"));
	}

	[Fact]
	public void TheRemoveMethodsClearTheSavedStatesThatTheyName()
	{
		OpenLevel(1, 1);
		Tap("Clue2");
		MyQuestionManager question = Question;
		Assert.True(Play.executeHintRemoveLetter_start());
		question.saveOptionsState();
		question.saveSolveQuestionHint();

		question.removeOptionsState();
		question.removeSolveQuestionHint();
		question.removeCluesState();
		// Reloading the level after the removals must find no saved tile, solve or clue state.
		question.loadQuestion(1, 1, 1);
		Assert.All(question.options_states, state => Assert.Equal(MyOptionStatesEnum.NONSELECTED, state));
		Assert.False(question.SolvedQuestion);
		// new int[5] is five zeros, one per clue.
		Assert.Equal(new int[5], question.cluesStatesArray);
	}
}
