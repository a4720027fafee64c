/*
 * Plays through the single-player scene by calling component methods directly and advancing
 * simulated time with Game.Run. Results are checked in the static state of StoreandRetrieve,
 * MaintainScore and MainMenu, and in the text and visibility of named scene objects. Playground
 * resets the mode and both balances before each load, because these statics persist between tests.
 * The tests follow one round in order: the shuffle turns up a target, choosing In or Out fills the
 * labels, coins stake from both balances, the deal runs until a card of the target rank decides
 * the winner, and a win or result panel ends the round.
 */
using System.Linq;
using Scripts.ScoreScripts;
using Scripts.Soloplay;
using UnityEngine;
using Xunit;

public class SoloTests
{
	/// <summary>
	/// Both components sit on the same Shuffling object and are looked up again on each use.
	/// </summary>
	static ShuffleCards Shuffle => Game.Get<ShuffleCards> ("Shuffling");

	static SelectCards Select => Game.Get<SelectCards> ("Shuffling");

	static void Balances (int player, int android)
	{
		StoreandRetrieve.Player_Score = player;
		StoreandRetrieve.Android_Score = android;
	}

	static void Playground (int player = 50, int android = 50)
	{
		// Mode 0 is solo, as loadSolo sets it below.
		MainMenu.scenenumber = 0;
		Balances (player, android);
		Game.Load (MainMenu.playsolo);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAndSetTheMode ()
	{
		Game.Load (MainMenu.mainmenu);
		Game.Get<MainMenu> ("Menu").loadSolo ();
		Game.Run (0.1f);
		Assert.True (Game.Shown ("Shuffling") && !Game.Shown ("Network"));
		Assert.Equal (0, MainMenu.scenenumber);
		Game.Load (MainMenu.mainmenu);
		Game.Get<MainMenu> ("Menu").loadMulti ();
		Game.Run (0.1f);
		Assert.True (Game.Shown ("Network"));
		Assert.Equal (1, MainMenu.scenenumber);
	}

	[Fact]
	public void ShuffleTurnsUpTheTargetAndOffersInOrOut ()
	{
		Playground ();
		Shuffle.onShuffle ();
		Game.Run (4.5f);
		// The target stays hidden 4.5 s into the shuffle and is shown by 5.5 s.
		Assert.False (Game.Shown ("InOutPanel"));
		Game.Run (1f);
		Assert.Equal (ShuffleCards.thecard, Game.Get<UnityEngine.UI.Image> ("Target").sprite.name);
		// targetvalue must be the value cards_shuf gives the drawn card.
		Assert.Equal (Select.cards_shuf [ShuffleCards.thecard], StoreandRetrieve.targetvalue);
		Assert.True (Game.Shown ("InOutPanel"));
	}

	[Fact]
	public void ChoosingASideSetsTheLabelsAndScoreBoxes ()
	{
		Playground (60, 40);
		Shuffle.chooseIn ();
		Assert.Equal (new[] { "Player In", "Android Out", "60", "40" }, new[] { "PlayerSide", "AndroidSide", "InScore", "OutScore" }.Select (Game.Text));
		Assert.True (Game.Shown ("BetPanel"));
		Playground (60, 40);
		Shuffle.chooseOut ();
		// Choosing Out swaps both the labels and the boxes, so 60 and 40 trade places.
		Assert.Equal (new[] { "Android In", "Player Out", "40", "60" }, new[] { "PlayerSide", "AndroidSide", "InScore", "OutScore" }.Select (Game.Text));
		Assert.True (Game.Shown ("BetPanel"));
	}

	[Fact]
	public void CoinsAreTakenFromBothBalancesAndUndoGivesTheLastBack ()
	{
		Playground ();
		Shuffle.chooseIn ();
		Select.betComp ();
		// betComp with nothing staked leaves the bet panel up.
		Assert.True (Game.Shown ("BetPanel"));
		Select.movecasionovinoth (7);
		// Position 7 takes nothing, while position 3 takes 10 from each balance.
		Assert.Equal (50, StoreandRetrieve.Player_Score);
		Select.movecasionovinoth (3);
		Assert.Equal (new[] { 40, 40, 10 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score, StoreandRetrieve.totalbet_amount });
		Game.Run (1.1f);
		Select.Undo ();
		// Undo returns only the last stake: 40 + 10 = 50 on each side, and the total goes back to
		// 0.
		Assert.Equal (new[] { 50, 50, 0 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score, StoreandRetrieve.totalbet_amount });
		Game.Run (1.1f);
		foreach (int pos in new[] { 0, 1, 2, 4 })
			Select.movecasionovinoth (pos);
		// Positions 0, 1, 2 and 4 together stake 8, so each side has 50 - 8 = 42, and InScore
		// shows the player's 42 because the player chose In.
		Assert.Equal (new[] { 42, 42, 8 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score, StoreandRetrieve.totalbet_amount });
		Assert.Equal ("42", Game.Text ("InScore"));
	}

	[Fact]
	public void TheDealPaysTheWinnerTwiceTheStakeAndShowsTheWinPanel ()
	{
		Playground ();
		Shuffle.onShuffle ();
		Game.Run (5.5f);
		Shuffle.chooseIn ();
		Select.movecasionovinoth (3);
		Game.Run (1.1f);
		Select.betComp ();
		// Runs until winset turns true, for at most 600 s, and captures the output of the whole
		// deal.
		string output = Game.Output (() => Game.Run (600f, () => StoreandRetrieve.winset));
		Assert.Contains ("sound InSound", output);
		Game.Run (2.1f);
		string winner = Game.Text ("WinText");
		Assert.StartsWith (winner + " with 10", Game.Text ("LastText"));
		// The winner receives twice the stake of 10, going from 40 to 60, while the loser stays at
		// 40.
		Assert.Equal (winner == "Player Win" ? new[] { 60, 40 } : new[] { 40, 60 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score });
		Assert.True (Game.Shown ("WinPanel"));
	}

	[Fact]
	public void TheLastCardIndexIsDealtAndTheDealGoesOn ()
	{
		Playground ();
		ShuffleCards.thecard = "C5";
		StoreandRetrieve.targetvalue = 6;
		StoreandRetrieve.pos_set = true;
		// Starting from the last index of randcard, the next SwitchSprite step must still deal J1
		// to InCard and then go on to OutCard.
		Shuffle.counter = Shuffle.randcard.Length - 1;
		Shuffle.StartCoroutine ("SwitchSprite");
		Game.Run (1.2f);
		Assert.Equal ("J1", Game.Get<UnityEngine.UI.Image> ("InCard").sprite.name);
		Game.Run (1.4f);
		Assert.NotNull (Game.Get<UnityEngine.UI.Image> ("OutCard").sprite);
	}

	[Theory]
	[InlineData (false, true, "Player Win")]
	[InlineData (false, false, "Android Win")]
	[InlineData (true, false, "Player Win")]
	[InlineData (true, true, "Android Win")]
	public void ACardOfTheTargetRankPaysTheSideItFellOn (bool outSide, bool playerIn, string winner)
	{
		Playground (40, 40);
		StoreandRetrieve.totalbet_amount = 10;
		StoreandRetrieve.targetvalue = 6;
		// pos_set picks the side the card fell on. The player wins when that side matches the
		// player's choice: In with playin true, or Out with playin false.
		StoreandRetrieve.pos_set = outSide;
		Select.playin = playerIn;
		Select.plyname = "Player Win";
		Select.andname = "Android Win";
		Select.WinCheck ("D4");
		// With targetvalue 6, D4 leaves winset false and only H5 decides the round.
		Assert.False (StoreandRetrieve.winset);
		Select.WinCheck ("H5");
		Assert.True (StoreandRetrieve.winset);
		Assert.Equal (winner, Game.Text ("WinText"));
		Assert.Equal (winner == "Player Win" ? new[] { 60, 40 } : new[] { 40, 60 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score });
		Game.Run (2.1f);
		// A win shows WinPanel and keeps ResultPanel hidden.
		Assert.True (Game.Shown ("WinPanel") && !Game.Shown ("ResultPanel"));
	}

	[Fact]
	public void ASpentAndroidBalanceEndsTheGameAndResetsTheBalances ()
	{
		Playground (90, 0);
		StoreandRetrieve.targetvalue = 1;
		StoreandRetrieve.pos_set = false;
		Select.WinCheck ("S0");
		// With the android at 0, total_Score takes the player's 90, the player keeps 90, and the
		// android gets a fresh balance between 45 and 89.
		Assert.Equal (90, MaintainScore.total_Score);
		Assert.Equal (90, StoreandRetrieve.Player_Score);
		Assert.InRange (StoreandRetrieve.Android_Score, 45, 89);
		Game.Run (2.1f);
		Assert.True (Game.Shown ("ResultPanel") && !Game.Shown ("WinPanel"));
		MaintainScore.total_Score = 0;
		// With total_Score at 0, UpdateScoreLast resets both balances to 50.
		StoreandRetrieve.UpdateScoreLast ();
		Assert.Equal (new[] { 50, 50 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score });
	}

	[Fact]
	public void NextRoundPlayAgainAndHomeGoWhereTheySayAndKeepTheBalances ()
	{
		Playground (0, 0);
		// Zero balances are loaded as 50 each.
		Assert.Equal (new[] { 50, 50 }, new[] { StoreandRetrieve.Player_Score, StoreandRetrieve.Android_Score });
		Assert.Equal ("50", Game.Text ("InScore"));
		Balances (70, 30);
		StoreandRetrieve.playerINorOUT = true;
		int next = StoreandRetrieve.nextplay;
		// nextLevel raises nextplay by one and, with playerINorOUT true, keeps 70 and 30 in the In
		// and Out boxes.
		Select.nextLevel ();
		Game.Run (0.1f);
		Assert.Equal (next + 1, StoreandRetrieve.nextplay);
		Assert.Equal (new[] { "70", "30" }, new[] { "InScore", "OutScore" }.Select (Game.Text));
		// playagain reloads the shuffle scene with score 50; home1 then goes to the network scene
		// and home goes to the menu.
		Select.playagain ();
		Game.Run (0.1f);
		Assert.True (Game.Shown ("Shuffling"));
		Assert.Equal (50, StoreandRetrieve.score);
		Select.home1 ();
		Game.Run (0.1f);
		Assert.True (Game.Shown ("Network"));
		Select.home ();
		Game.Run (0.1f);
		Assert.True (Game.Shown ("Menu"));
	}

	[Fact]
	public void PauseHaltsTheGameAndASecondPauseResumesIt ()
	{
		Playground ();
		Shuffle.onShuffle ();
		Game.Get<MenuPauseScript> ("Pause").PausetheGame ();
		// While paused, 6 s of running must not bring the panel, so the shuffle timer is frozen.
		Game.Run (6f);
		Assert.False (Game.Shown ("InOutPanel"));
		Assert.Equal ("play", Game.Get<UnityEngine.UI.Image> ("Pause").sprite.name);
		Game.Get<MenuPauseScript> ("Pause").PausetheGame ();
		// After the second call, 5.5 s is enough for the panel, the same time as an unpaused
		// shuffle.
		Game.Run (5.5f);
		Assert.True (Game.Shown ("InOutPanel"));
	}

	[Fact]
	public void TheBackKeyOpensTheExitPanel ()
	{
		Playground ();
		// Escape opens ExitPanel; ExitNo hides it, and ExitYesForGameplay returns to the menu.
		Engine.keys.Add (KeyCode.Escape);
		Game.Run (0.05f);
		Assert.True (Game.Shown ("ExitPanel"));
		Game.Get<ExitScript> ("Exit").ExitNo ();
		Assert.False (Game.Shown ("ExitPanel"));
		Game.Get<ExitScript> ("Exit").ExitYesForGameplay ();
		Game.Run (0.1f);
		Assert.True (Game.Shown ("Menu"));
	}

	[Fact]
	public void BackgroundDeckKeysShareAndMoreGames ()
	{
		Playground ();
		// The background is one of four sprites, BG0 to BG3.
		Assert.Matches ("^BG[0-3]$", Game.Get<UnityEngine.UI.Image> ("Background").sprite.name);
		Assert.Equal ("A\n", Game.Output (() => {
			Engine.keys.Add (KeyCode.A);
			Game.Run (0.05f);
		}));
		Game.Load (MainMenu.mainmenu);
		// The shared output must carry subject and text extras and start an activity, and
		// OpenMoreGames must open a store search.
		string shared = Game.Output (Game.Get<share> ("Menu").shareText);
		Assert.Contains ("EXTRA_SUBJECT, CALDERIO Games", shared);
		Assert.Contains ("EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.calderio.mangathacards", shared);
		Assert.Contains ("startActivity", shared);
		Assert.Equal ("open market://search?q=aldelia\n", Game.Output (Game.Get<share> ("Menu").OpenMoreGames));
	}
}
