/*
 * Checks, from the printed [games] lines and the saved prefs, that the game manager adds each game
 * to per-mode move and time totals, reports achievements and mode and size leaderboard scores, and
 * opens their lists only when signed in.
 */
using GooglePlayGames;
using Xunit;

public class AchievementTests : GameTest
{
	[Fact]
	public void Totals_reach_the_thresholds_are_capped_and_scores_go_to_the_mode_and_size_boards ()
	{
		Start ("Menu", "GameMode=1", "PuzzleSize=4", "TotalMoves_1=998", "TotalTimes_1=3598");
		GM.UpdateLeaderBoards (1999, 1);
		Assert.Equal ("999", Pref ("TotalMoves_1"));
		Assert.Equal ("3599", Pref ("TotalTimes_1"));
		Assert.DoesNotContain ("[games] progress", Printed);
		Assert.Contains ("[games] score YOUR_LEADERBOARD_ID_MODE1_SIZE4_MOVES 1", Printed);
		Assert.Contains ("[games] score YOUR_LEADERBOARD_ID_MODE1_SIZE4_TIME 1999", Printed);

		// Each total gains 1 here and reaches 1000 moves and 3600 seconds, so those achievements
		// report 100 and the larger ones report 0.
		GM.UpdateAchievements (1000, 1);
		Assert.Contains ("[games] progress YOUR_ACHIEVEMENT_ID_MODE1_MOVES_1000 100", Printed);
		Assert.Contains ("[games] progress YOUR_ACHIEVEMENT_ID_MODE1_MOVES_10000 0", Printed);
		Assert.Contains ("[games] progress YOUR_ACHIEVEMENT_ID_MODE1_TIME_3600 100", Printed);
		Assert.Contains ("[games] progress YOUR_ACHIEVEMENT_ID_MODE1_TIME_36000 0", Printed);
		Assert.DoesNotContain ("MOVES_10000 100", Printed);

		// The totals stop at 10001 and 36001, one past the largest thresholds.
		GM.UpdateAchievements (40000000, 20000);
		Assert.Equal ("10001", Pref ("TotalMoves_1"));
		Assert.Equal ("36001", Pref ("TotalTimes_1"));
		Assert.Contains ("[games] progress YOUR_ACHIEVEMENT_ID_MODE1_MOVES_10000 100", Printed);
		Assert.Contains ("[games] progress YOUR_ACHIEVEMENT_ID_MODE1_TIME_36000 100", Printed);
	}

	[Fact]
	public void Menu_lists_open_only_when_signed_in ()
	{
		Start ("Menu");
		Tap ("Achievements");
		Tap ("LeaderBoards");
		Assert.Contains ("[games] achievements:", Printed);
		Assert.Contains ("[games] leaderboards:", Printed);

		Start ("Menu");
		PlayGamesPlatform.Instance.SignOut ();
		// Only the output printed after the sign-out is checked.
		int printed = Printed.Length;
		Tap ("Achievements");
		Tap ("LeaderBoards");
		Assert.DoesNotContain ("[games]", Printed.Substring (printed));
	}
}
