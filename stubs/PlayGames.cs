// Stand-in for the Play Games sign-in service and Unity's Social API over it. Not the service: a
// local player signs in at once, and the boards live in memory for this run.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>The platform that PlayGamesPlatform.Activate sets.</summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>The service's settings; the stand-in needs none.</summary>
	internal static class Settings { }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>Best score per board.</summary>
		public readonly Dictionary<string, long> boards = new Dictionary<string, long>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		/// <summary>One platform for the run, so the boards keep their best scores across scenes.</summary>
		public static PlayGamesPlatform Activate()
		{
			Instance ??= new PlayGamesPlatform();
			UnityEngine.Social.Active = Instance;
			return Instance;
		}

		internal static void Forget() => Instance = null;

		void Say(string line) => UnityEngine.Engine.Output("[Play Games] " + line);

		public void Authenticate(Action<bool> callback)
		{
			if (!authenticated && DebugLogEnabled) Say("local player signed in");
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			boards[board] = boards.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
			callback(true);
		}

		public void ShowAchievementsUI() => Say("achievements: none unlocked");

		public void ShowLeaderboardUI() =>
			Say("leaderboards: " + (boards.Count == 0 ? "empty" : string.Join(", ", boards.Select(b => $"{b.Key} {b.Value}"))));
	}
}
