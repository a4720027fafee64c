/*
 * Checks that the LeadAndAchive component in the solo scene posts the total score to a leaderboard
 * and adds achievement bonuses to MaintainScore.total_Score. Its calls take effect only after
 * about a second of running, which the tests treat as signing in.
 */
using Scripts;
using Scripts.ScoreScripts;
using Scripts.Soloplay;
using Xunit;

public class PlayGamesTests
{
	/// <summary>
	/// Looked up again on each use, so it refers to the scene loaded last.
	/// </summary>
	static LeadAndAchive GooglePlay => Game.Get<LeadAndAchive> ("GooglePlay");

	[Fact]
	public void TheScoreIsPostedToTheGameLeaderboard ()
	{
		MaintainScore.total_Score = 150;
		Game.Load (MainMenu.playsolo);
		Game.Run (1.1f);
		GooglePlay.leaderUpdated ();
		Game.Run (0.05f);
		// The leaderShow output must name the leaderboard id and the score 150.
		Assert.Matches ("leaderboard " + GPGSIds.leaderboard_mankatha_master + ": .*150", Game.Output (GooglePlay.leaderShow));
	}

	[Fact]
	public void AnAchievementAddsItsBonusOnlyOnceSignedIn ()
	{
		MaintainScore.total_Score = 150;
		Game.Load (MainMenu.playsolo);
		GooglePlay.AchiveUpdate ();
		Game.Run (0.05f);
		// Before the first second has passed, AchiveUpdate leaves the total unchanged; afterwards
		// the same call adds 10.
		Assert.Equal (150, MaintainScore.total_Score);
		Game.Run (1.1f);
		GooglePlay.AchiveUpdate ();
		Game.Run (0.05f);
		Assert.Equal (160, MaintainScore.total_Score);
		Assert.Contains (GPGSIds.achievement_level_1, Game.Output (GooglePlay.achieve));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void TheFifthAchievementFollowsTheFourth (bool online)
	{
		MaintainScore.total_Score = 1300;
		Game.Load (MainMenu.playsolo);
		Game.Run (1.1f);
		if (online)
			GooglePlay.AchiveUpdateNW ();
		else
			GooglePlay.AchiveUpdate ();
		Game.Run (0.05f);
		// Both update paths must add the same bonus of 50 to 1300.
		Assert.Equal (1350, MaintainScore.total_Score);
	}
}
