// Stands in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi) that
// LogoUIMgr, GooglePlayCtl, Option and MainUIMgr call. Sign-in succeeds with the phone's account
// and answers on the next frame; scores and achievement progress are kept (best value) while
// signed in, and the last screen shown is remembered. Nothing leaves the machine.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableDeprecatedCloudSave() { return this; }
			public Builder EnableSavedGames() { return this; }
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesLocalUser : ILocalUser
	{
		internal bool signedIn;
		public bool authenticated { get { return signedIn; } }
		public Texture2D image { get { return null; } }   // the avatar is never loaded here

		public void Authenticate(Action<bool> callback)
		{
			Host.Post(() => { signedIn = true; if (callback != null) callback(true); });
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		// What the player's Play Games account holds; for the host.
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public string ShownUI { get; private set; }

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }
		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		public ILocalUser localUser { get { return user; } }
		public bool IsAuthenticated() { return user.signedIn; }
		public void SignOut() { user.signedIn = false; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.signedIn;
			if (ok && (!Scores.ContainsKey(board) || Scores[board] < score)) Scores[board] = score;
			Answer(callback, ok);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = user.signedIn;
			if (ok && (!Achievements.ContainsKey(achievementID) || Achievements[achievementID] < progress)) Achievements[achievementID] = progress;
			Answer(callback, ok);
		}

		public void ShowAchievementsUI() { if (user.signedIn) ShownUI = "achievements"; }
		public void ShowLeaderboardUI(string board) { if (user.signedIn) ShownUI = "leaderboard " + board; }

		static void Answer(Action<bool> callback, bool ok)
		{
			if (callback != null) Host.Post(() => callback(ok));
		}
	}
}
