/*
 * Connects to Google Play Games and reports the saved coin total to a leaderboard and to level
 * achievements. Start configures and activates the Play Games platform as the backend behind
 * Unity's Social API, then schedules sign-in one second later. The report methods read
 * MaintainScore.total_Score, which lives in PlayerPrefs. The achievement methods write a coin
 * bonus back into that same stored value when a report succeeds, so they share it with every other
 * reader of the score.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.UI;
using Scripts.ScoreScripts;
using UnityEngine.SocialPlatforms;

namespace Scripts
{
	public class LeadAndAchive : MonoBehaviour
	{
		void Start ()
		{
			
			// A default configuration with no extra options; Activate makes Play Games the
			// provider for the Social calls in this class.
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
			PlayGamesPlatform.InitializeInstance (config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate ();
			// Invoke finds loginGP by its name string one second later, so renaming that method
			// stops sign-in from being scheduled.
			Invoke ("loginGP", 1f);
		}

		public void loginGP ()
		{

			// Success is only logged; on failure nothing happens and no retry is made.
			Social.localUser.Authenticate ((bool success) => {

				if (success) {
					Debug.Log ("Success");
				} else {
				}
			});

		}

		public void leaderUpdated ()
		{

			// Submits the whole stored coin total as the leaderboard score; the callback ignores
			// whether the submission worked.
			Social.ReportScore (MaintainScore.total_Score, GPGSIds.leaderboard_mankatha_master,
				(bool success) => {

				});
		}

		/// <summary>
		/// Performs the same submission as leaderUpdated, to the same leaderboard.
		/// </summary>
		public void leaderUpdatedNW ()
		{

			Social.ReportScore (MaintainScore.total_Score, GPGSIds.leaderboard_mankatha_master,
				(bool success) => {

				});
		}

		/// <summary>
		/// Opens the Play Games leaderboard screen.
		/// </summary>
		public void leaderShow ()
		{
			Social.ShowLeaderboardUI ();
		}

		/// <summary>
		/// Picks the one achievement whose band holds the current total and reports it as fully
		/// unlocked (100.0). The bands are 100, 200, 400, 800, 1200, 1600, 3200, 6400, 12800 and
		/// 25600, each running up to the next, with the last ending below 51200. On success, level
		/// n adds 10 times n coins. Totals below 100, or of 51200 and above, report nothing.
		/// </summary>
		public void AchiveUpdate ()
		{

			if (MaintainScore.total_Score >= 100 && MaintainScore.total_Score < 200) {
				Social.ReportProgress (GPGSIds.achievement_level_1, 100.0, (bool success) => {

					if (success) {

						// For example, a total of 150 reports level 1 and becomes 160 on success.
						// A total of 195 becomes 205, so the next call reports level 2.
						MaintainScore.total_Score += 10;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 200 && MaintainScore.total_Score < 400) {
				Social.ReportProgress (GPGSIds.achievement_level_2, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 20;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 400 && MaintainScore.total_Score < 800) {
				Social.ReportProgress (GPGSIds.achievement_level_3, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 30;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 800 && MaintainScore.total_Score < 1200) {
				Social.ReportProgress (GPGSIds.achievement_level_4, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 40;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 1200 && MaintainScore.total_Score < 1600) {
				Social.ReportProgress (GPGSIds.achievement_level_5, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 50;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 1600 && MaintainScore.total_Score < 3200) {
				Social.ReportProgress (GPGSIds.achievement_level_6, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 60;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 3200 && MaintainScore.total_Score < 6400) {
				Social.ReportProgress (GPGSIds.achievement_level_7, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 70;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 6400 && MaintainScore.total_Score < 12800) {
				Social.ReportProgress (GPGSIds.achievement_level_8, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 80;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 12800 && MaintainScore.total_Score < 25600) {
				Social.ReportProgress (GPGSIds.achievement_level_9, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 90;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 25600 && MaintainScore.total_Score < 51200) {
				Social.ReportProgress (GPGSIds.achievement_level_10, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 100;

					} else {

					}

				});
			}

		}

		/// <summary>
		/// Uses the same bands, achievements and bonuses as AchiveUpdate, so a change to one band
		/// has to be made in both methods.
		/// </summary>
		public void AchiveUpdateNW ()
		{

			if (MaintainScore.total_Score >= 100 && MaintainScore.total_Score < 200) {
				Social.ReportProgress (GPGSIds.achievement_level_1, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 10;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 200 && MaintainScore.total_Score < 400) {
				Social.ReportProgress (GPGSIds.achievement_level_2, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 20;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 400 && MaintainScore.total_Score < 800) {
				Social.ReportProgress (GPGSIds.achievement_level_3, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 30;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 800 && MaintainScore.total_Score < 1200) {
				Social.ReportProgress (GPGSIds.achievement_level_4, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 40;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 1200 && MaintainScore.total_Score < 1600) {
				Social.ReportProgress (GPGSIds.achievement_level_5, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 50;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 1600 && MaintainScore.total_Score < 3200) {
				Social.ReportProgress (GPGSIds.achievement_level_6, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 60;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 3200 && MaintainScore.total_Score < 6400) {
				Social.ReportProgress (GPGSIds.achievement_level_7, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 70;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 6400 && MaintainScore.total_Score < 12800) {
				Social.ReportProgress (GPGSIds.achievement_level_8, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 80;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 12800 && MaintainScore.total_Score < 25600) {
				Social.ReportProgress (GPGSIds.achievement_level_9, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 90;

					} else {

					}

				});
			} else if (MaintainScore.total_Score >= 25600 && MaintainScore.total_Score < 51200) {
				Social.ReportProgress (GPGSIds.achievement_level_10, 100.0, (bool success) => {

					if (success) {

						MaintainScore.total_Score += 100;

					} else {

					}

				});
			}

		}

		/// <summary>
		/// Logs the call, then opens the Play Games achievements screen.
		/// </summary>
		public void achieve ()
		{
			Debug.Log ("Achivement");
			Social.ShowAchievementsUI ();

		}


	}

}
