// Stand-in for the Play Games plugin (GooglePlayGames): Authenticate signs a local player in at once,
// SignOut signs out; reported scores and achievement progress are printed and kept (an achievement
// keeps the highest progress reported for it), and the achievement and leaderboard lists print what
// was kept. No service is reached.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine ("[games] signed in");
			callback (true);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser ();
		readonly SortedDictionary<string, double> progress = new SortedDictionary<string, double> ();
		readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long> ();

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();
		public ILocalUser localUser => user;

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void SignOut ()
		{
			user.authenticated = false;
			Console.WriteLine ("[games] signed out");
		}

		public void ReportProgress (string achievementID, double value, Action<bool> callback)
		{
			double kept;
			if (!progress.TryGetValue (achievementID, out kept) || value > kept)
				progress [achievementID] = value;
			Console.WriteLine ("[games] progress " + achievementID + " " + value);
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			scores [board] = score;
			Console.WriteLine ("[games] score " + board + " " + score);
			callback (true);
		}

		public void ShowAchievementsUI ()
		{
			Console.WriteLine ("[games] achievements:");
			foreach (var p in progress)
				Console.WriteLine ("  " + p.Key + " " + p.Value);
		}

		public void ShowLeaderboardUI ()
		{
			Console.WriteLine ("[games] leaderboards:");
			foreach (var s in scores)
				Console.WriteLine ("  " + s.Key + " " + s.Value);
		}
	}
}
