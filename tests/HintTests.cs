/*
 * Drives the three hints of the play screen (show a letter, remove a letter, solve) on level 1-1
 * and checks their coin charges, where they put or hide tiles, and whether each is restored when
 * Restart reloads the game from the same persistent data folder. The level starts with 1000 coins,
 * so 800, 950 and 745 are the balances after the show-letter hint (200), the remove-letter hint
 * (50) and the solve (1000 - 300 + the 45-coin reward).
 */
using UnityEngine;
using Xunit;

public class HintTests : GameTest
{
	[Fact]
	public void ShowLetterPlacesARightLetterChargesAndIsKeptAcrossARestart()
	{
		OpenLevel(1, 1);
		Tap("ShowLetterHintButton");
		MyHintDialogBoxManager hint = GameObject.Find("HintDialogBox").GetComponent<MyHintDialogBoxManager>();
		Assert.True(hint.ShowLetterHintIcon.enabled);
		Assert.False(hint.SolveHintIcon.enabled || hint.RemoveLetterHintIcon.enabled);
		Assert.Contains("Mostrar una letra", Screen);

		// OK tapped twice before the dialog box is gone: one hint, one charge, the play screen stays
		UIEventListener.Get(hint.OkButton).onClick(hint.OkButton);
		// Both clicks run before Host.Run, so the second one reaches the dialog while it is still
		// open.
		UIEventListener.Get(hint.OkButton).onClick(hint.OkButton);
		Host.Run(2f);
		Assert.Equal(800, Coins);
		Assert.Contains("  800\n", Screen);
		// Tile 2007 holds the answer's first letter, and 1000 is the first answer slot.
		AssertOn("2007", "1000");

		Restart();
		Tap("PlayButton", "5001");
		Assert.Equal("S", Question.optionsInAnswer_Texts[0]);
		// Reloading the saved hint must not add a tile: the option list still has exactly
		// optionsLength entries.
		Assert.Equal(Question.optionsLength, Question.options_texts.Count);
		AssertOn("2007", "1000");
	}

	[Fact]
	public void AnAnswerCompletedByShownLettersEndsTheLevelAgainWhenItIsLoaded()
	{
		OpenLevel(1, 1);
		// Three show-letter hints fill the three-slot answer, which ends the level without tapping
		// any tile.
		Tap("ShowLetterHintButton", "OkButton", "ShowLetterHintButton", "OkButton", "ShowLetterHintButton", "OkButton");
		Assert.True(IsOpen("EndLevelDialogBox"));

		Restart();
		Tap("PlayButton", "5001");
		// The completed answer is restored from saved state when the level loads, so the dialog
		// opens again.
		Assert.True(IsOpen("EndLevelDialogBox"));
	}

	[Fact]
	public void ShowLetterOnAFullAnswerSendsAWrongLetterBackFirst()
	{
		OpenLevel(1, 1);
		// With all three slots taken by tiles 2000 to 2002, the hint first returns 2000, a letter
		// not in the answer, to its back slot 3000, then puts 2007 in slot 1000.
		Tap("2000", "2001", "2002", "ShowLetterHintButton", "OkButton");
		AssertOn("2000", "3000");
		AssertOn("2007", "1000");
		Assert.Equal(new[] { "S", "I", "H" }, Question.optionsInAnswer_Texts);
		Assert.Equal(800, Coins);
	}

	[Fact]
	public void RemoveLetterHidesAWrongLetterAndIsKeptAcrossARestart()
	{
		OpenLevel(1, 1);
		Tap("RemoveLetterHintButton", "OkButton");
		Assert.Equal(950, Coins);
		// A removed tile is no longer printed as a tappable button.
		Assert.DoesNotContain("[2000]", Screen);

		Restart();
		Tap("PlayButton", "5001");
		// Index 0 is tile 2000; its saved state marks it as removed by the hint.
		Assert.Equal(MyOptionStatesEnum.HINT_REMOVE_LETTER, Question.options_states[0]);
		Assert.DoesNotContain("[2000]", Screen);
	}

	[Fact]
	public void RemoveLetterWithNoWrongLetterLeftSaysSoAndChargesNothing()
	{
		OpenLevel(1, 1);
		// Calling the hint's start directly removes wrong letters without a charge, until it
		// reports that none is left.
		while (Play.executeHintRemoveLetter_start()) { }
		Tap("RemoveLetterHintButton", "OkButton");
		Assert.Contains("Todas las letras que quedan están en la respuesta.", Screen);
		Assert.Equal(1000, Coins);
	}

	[Fact]
	public void SolveSendsThePlayersTilesBackFillsTheAnswerAndIsReplayedOnTheNextLoad()
	{
		OpenLevel(1, 1);
		Tap("2000", "SolveHintButton");
		// Display.Tap without Host.Run leaves the solve running for the back key below.
		Assert.True(Display.Tap("OkButton"));
		// the back key does nothing while the solve runs
		Host.Back();
		Host.Run(2f);
		Assert.True(IsOpen("EndLevelDialogBox"));
		AssertOn("2000", "3000");
		Assert.Equal(new[] { "S", "O", "L" }, Question.optionsInAnswer_Texts);
		Assert.Equal(1000 - 300 + 45, Coins);

		// while the solve is replayed, a hint can't be asked for
		Restart();
		Tap("PlayButton");
		// Running 1.5 s, less than the 2 s that Tap runs, stops while the saved solve is still
		// being replayed.
		Assert.True(Display.Tap("5001"));
		Host.Run(1.5f);
		Assert.True(GameObject.Find("GameManager").GetComponent<MyScreensLoader>().IsBusyCurrentScreenByScreen);
		Assert.True(Display.Tap("ShowLetterHintButton"));
		Host.Run(0.1f);
		Assert.False(IsOpen("HintDialogBox"));
		Host.Run(2f);
		Assert.True(IsOpen("EndLevelDialogBox"));
		// Still 745: replaying the saved solve neither charges nor rewards again.
		Assert.Equal(745, Coins);
	}

	[Fact]
	public void TooFewCoinsLeadToTheCoinShopAndCancelChargesNothing()
	{
		OpenLevel(1, 1);
		MyPlayerPrefsManager.saveCoin(100);
		// Cancel is tapped before OK, so the first slot stays empty and nothing is paid.
		Tap("ShowLetterHintButton", "CancelButton");
		Assert.False(IsOpen("HintDialogBox"));
		Assert.Equal("", Question.optionsInAnswer_Texts[0]);

		Tap("ShowLetterHintButton", "OkButton");
		Assert.Contains("No tienes monedas suficientes.", Screen);
		Tap("OkButton");
		Assert.True(IsOpen("CoinShopDialogBox"));
		// The back key closes the coin shop and returns to the play screen, not the start screen.
		Host.Back();
		Host.Run(1f);
		Assert.False(IsOpen("CoinShopDialogBox"));
		Assert.True(IsOpen("PlayScreen"));
		Assert.Equal(100, Coins);
	}

	[Fact]
	public void HintsButtonHidesAndShowsTheHintButtonsAndTheChoiceIsKept()
	{
		OpenLevel(1, 1);
		Tap("HintsButton");
		Assert.False(IsOpen("PlayScreen/SolveHintButton") || IsOpen("PlayScreen/ShowLetterHintButton") || IsOpen("PlayScreen/RemoveLetterHintButton"));

		Restart();
		Tap("PlayButton", "5001");
		Assert.DoesNotContain("[SolveHintButton]", Screen);
		Tap("HintsButton");
		// The three buttons come back in this order.
		Assert.Contains("[SolveHintButton]  [ShowLetterHintButton]  [RemoveLetterHintButton]", Screen);
	}
}
